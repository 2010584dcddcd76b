/*
 * Pooled map icon that renders any IMapIcon: a name, an optional icon sprite, a red dot for zone
 * scenes and, for resource points, a boss head or production tip depending on state. The public
 * SetData resets shared parts, hands resource points to the private overload, then sets the red
 * dot and icon for every kind. As a result, a reused item does not keep state from its previous
 * icon.
 */
using Game.Data;
using cfg;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class UIZonesSceneItem : MonoBehaviour {
    public Text     NameLabel;
    public Text     TipsLabel;
    public Image    HeadImag;
    public Image    RedImg;
    public GameObject   Head;
    public SpriteAtlasImage Icon;

    [HideInInspector]
    public object Data;

    public void SetData(IMapIcon data) {
        this.name = "Item_" + data.GetInstanceID();
        Data = data;
        // The head image starts transparent and becomes visible only when a boss sprite loads.
        HeadImag.color = new Color(1, 1, 1, 0);
        Icon.isSetNativeSize = true;
        if (data is ResourcePointDefine)
        {
            SetData(data as ResourcePointDefine);
        }
        else
        {
            NameLabel.text = data.GetName();
            TipsLabel.gameObject.SetActive(false);
            Head.SetActive(false);
        }

        //判断有无红点
        RedImg.gameObject.SetActive(false);
        if(data is ZonesSceneDefine)
        {
            cfg.ZonesSceneDefine zoneInfo = data as ZonesSceneDefine;
            RedImg.gameObject.SetActive(RedDotTools.HasRedDotInZonesScene(zoneInfo.ID));

        }


        // An empty icon name disables the image instead of loading a sprite.
        if (!string.IsNullOrEmpty(data.GetIcon()))
        {
            Icon.SetSpriteName(data.GetIcon(), "Icon_MapIcons");
            Icon.enabled = true;
        }
        else
        {
            Icon.enabled = false;
        }
    }

    private void SetData(ResourcePointDefine data)
    {
        Data = data;
        NameLabel.text = data.Name;
        ResourcePointState state = GameMainManager.instance.gameInfo.GetResourcePointState(data.ID);
        // A boss takes priority. Otherwise a positive EndTimeStamps shows the production action
        // name followed by "中". A null state, or neither case, hides both the tip and the head.
        if (state != null && state.HasBoss)
        {
            //异常BOSS
            TipsLabel.gameObject.SetActive(false);
            Head.SetActive(true);
            cfg.ActorsDefine actor = GameMainManager.instance.config.GetActorsByID(data.Boss);
            const string SpriteAtlasName = "Icon_Heads";
            var path = FilePathTools.GetSpriteAtlasPath(SpriteAtlasName);
            // The sprite and full alpha are set only if the atlas holds the boss actor's icon;
            // otherwise the head stays transparent.
            pellanix.MonoSingleton<pellanix.assets.AssetsManager>.instance.LoadAssetAsync<UnityEngine.U2D.SpriteAtlas>(path, sa =>
            {
                var path2Texture = sa.GetSprite(actor.Icon);

                if (path2Texture != null)
                {
                    this.HeadImag.sprite = path2Texture;
                    this.HeadImag.color = new Color(1, 1, 1, 1);
                    
                }

            }
            );
        }
        else if(state != null && state.EndTimeStamps > 0)
        {
            TipsLabel.gameObject.SetActive(true);
            Head.SetActive(false);
            cfg.ResourcePointProduceDefine produce = GameMainManager.instance.config.GetResourcePointProduceByID(state.ProductID);
            if (produce != null)
            {
                TipsLabel.text = produce.ActionName + "中";
            }
        }
        else
        {
            TipsLabel.gameObject.SetActive(false);
            Head.SetActive(false);
        }
    }
}
