/*
 * List entry for a server. SetItemInfo keeps the ServerData and writes its Name into the child
 * "Text" label, and GetItemInfo hands the stored data back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ServerItem : MonoBehaviour
{
    private ServerData info;

    void Start()
    {
    }

    public void SetItemInfo(ServerData server)
    {
        info = server;
        transform.Find("Text").GetComponent<Text>().text = server.Name;
    }

    public ServerData GetItemInfo()
    {
        return info;
    }
}
