/*
 * Collects the menu IDs picked while the Fungus story runs. When the story ends, it opens the
 * create-role window with those IDs and unloads the "CreateRole" scene.
 */
using Fungus;
using pellanix;
using pellanix.ui;
using System.Collections.Generic;
using UnityEngine;

public class CreateRoleDialog : MonoBehaviour
{

    public Flowchart flowchart;

    private List<int> selectedIds;

    private void Awake()
    {
        // Uses a Flowchart on the same GameObject when none is assigned.
        if (flowchart == null)
        {
            flowchart = GetComponent<Flowchart>();
        }
    }

    void Start()
    {
        selectedIds = new List<int>();
    }

    public void OnSelectedMenu(int menuID)
    {
        selectedIds.Add(menuID);
    }

    //剧情结束处理，重新加载场景
    public void OnStoryEnd()
    {
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UICreateRoleView, selectedIds);

        MonoSingleton<SceneManager>.instance.UnLoadScene("CreateRole");
    }
}
