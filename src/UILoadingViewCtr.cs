/*
 * Runs the loading screen: on Start it picks a random background from the files in the story
 * sprite directory and a random tip from config, then advances the slider every frame. The
 * background stays transparent until the asynchronous sprite load completes, so no empty image
 * flashes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using pellanix.assets;
using System.IO;

using cfg;
using pellanix;

public class UILoadingViewCtr : MonoBehaviour
{
	public Image bgImage;
	public Slider slider;
	public Text tipsText;
	
	void Start()
	{
		LoadBGImage();
		slider.value = 0;
		ShowTips();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Uses unscaled time, so the bar keeps moving while Time.timeScale is 0.
		slider.value = slider.value + Time.unscaledDeltaTime;
	}
	
	void LoadBGImage()
	{
		bgImage.GetComponent<Image>().color = Color.clear;
		
		List<string> filename = GetNameList();
		
		// Random.Range with ints excludes the upper bound, so index stays within the list; when
		// the list is empty, the fixed fallback name is used instead.
		int index = Random.Range(0, filename.Count);
		string name = filename.Count > 0 ? filename[index] : "bg_story_cwdh";
		string path = FilePathTools.GetStorySpritePath(name);
		
		MonoSingleton<AssetsManager>.instance.LoadAsset<Sprite>(path, (Sprite sp) => {
			bgImage.sprite = sp;
			bgImage.color = Color.white;
		});
	}
	
	void ShowTips()
	{
		List<LoadingTipsDefine> list = Singleton<GameMainManager>.instance.config.LoadingTips;
		// Assumes LoadingTips holds at least one entry; an empty list would make the indexing
		// throw.
		int i = Random.Range(0, list.Count);
		tipsText.text = list[i].Tips;
	}
	
	protected List<string> GetNameList() 
    {
		// The file name only serves to build a path whose directory is read by
		// Path.GetDirectoryName.
		string path = FilePathTools.GetStorySpritePath("aa");

        DirectoryInfo direction = new DirectoryInfo(Path.GetDirectoryName(path));
        FileInfo[] files = direction.GetFiles();
        List<string> strList = new List<string>();
        //存储文件名称
        foreach (FileInfo file in files)
        {
            // Skips Unity .meta files so each asset is listed once by its name without extension.
            if (file.Name.IndexOf(".meta") < 0)
            {
                //這裡可以依檔名條件來篩選
                strList.Add(Path.GetFileNameWithoutExtension(file.Name));
            }
        }
		
		return strList;
    }
}
