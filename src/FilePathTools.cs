/*
 * Builds full paths to game resources by joining a root folder, a fixed category subfolder and a
 * resource name. GameSetting.isUseAssetBundle decides both the root and the path form. With
 * bundles, the root is the per-target download folder and the relative path is lowercased with no
 * extension. Without bundles, the root is the Export folder under the data path and the asset
 * type's file extension is appended.
 */
using UnityEngine;
using System;
public class FilePathTools {
    /// <summary>
    /// Platform folder name. It is used as the last segment of the download and preload roots, and
    /// also as the manifest file name.
    /// </summary>
    public static string targetName = "android";
    public static string assetsRootPath = Application.dataPath + "/Export";
    /// <summary>
    /// Static initializers run once, in textual order, so targetName must stay declared above this
    /// line. These roots are fixed for the session, and a later change to targetName does not
    /// update them.
    /// </summary>
    public static string localRootPath = Application.persistentDataPath + "/DownLoad/" + targetName;
    public static string exportRootPath = Application.dataPath + "/../Export";
    public static string preloadResRoot = Application.streamingAssetsPath + "/" + targetName;
    public static string tmpPath = Application.temporaryCachePath + "/Cache";

    /// <summary>
    /// Every Get*Path method below builds on this property, so the isUseAssetBundle switch moves
    /// all of them at once.
    /// </summary>
    public static string root {
        get {
            if (GameSetting.isUseAssetBundle) {
                return localRootPath;
            }
            else {
                return assetsRootPath;
            }
        }
    }

    /// <summary>
    /// The manifest is named after the target and sits directly under root. With bundles this gives
    /// persistentDataPath + "/DownLoad/android/android".
    /// </summary>
    public static string manifestPath {
        get {
            return root + "/" + targetName;
        }
    }

    /// <summary>
    /// Performs the same join as manifestPath, but for any given root, such as preloadResRoot.
    /// </summary>
    public static string GetManifestPath(string rootPath) {
        return rootPath + "/" + targetName;
    }

    public static string GetDownLoadResPath(string resPath) {
        return resPath + "/" + targetName;
    }


    /// <summary>
    /// Example with bundles: "MainPanel" becomes localRootPath + "/prefabs/ui/mainpanel". Without
    /// bundles it becomes assetsRootPath + "/Prefabs/ui/MainPanel.prefab".
    /// </summary>
    public static string GetUIPath (string prefabName) {
        string path = "/Prefabs/ui/" + prefabName;
        // Only the relative part is lowercased, folder names included. Root is appended with its
        // case unchanged.
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".prefab";
        return root + path;
    }

    public static string GetComponentPath (string prefabName) {
        string path = "/Prefabs/component/" + prefabName;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".prefab";
        return root + path;
    }

    public static string GetEffectPath (string name) {
        string path = "/Prefabs/effects/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".prefab";
        return root + path;
    }

    /// <summary>
    /// Scenes take the ".unity" extension instead of ".prefab".
    /// </summary>
    public static string GetScenePath (string name) {
        string path = "/Scenes/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".unity";
        return root + path;
    }

    /// <summary>
    /// Outside bundles, configs are read as ".bytes" files.
    /// </summary>
    public static string GetConfigPath (string name) {
        string path = "/Configs/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".bytes";
        return root + path;
    }

    public static string GetAudioPath (string name) {
        string path = "/Audios/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".mp3";
        return root + path;
    }

    /// <summary>
    /// The extension must match the asset type, here ".spriteatlas", or the path points at no file.
    /// </summary>
    public static string GetSpriteAtlasPath (string name) {
        string path = "/SpriteAtlas/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".spriteatlas";
        return root + path;
    }

    /// <summary>
    /// Animations are stored as prefabs, so they also take ".prefab".
    /// </summary>
    public static string GetAnimationPath (string name) {
        string path = "/Animations/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".prefab";
        return root + path;
    }

    public static string GetFontPath (string name) {
        string path = "/Fonts/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".ttf";
        return root + path;
    }

    /// <summary>
    /// The sprite helpers below differ only in their subfolder, and all use ".png".
    /// </summary>
    public static string GetRoleSpritePath (string name) {
        string path = "/Sprites/Roles/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".png";
        return root + path;
    }

    public static string GetIntroductionSpritePath (string name) {
        string path = "/Sprites/Introduction/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".png";
        return root + path;
    }

    public static string GetBattleBGSpritePath(string name) {
        string path = "/Sprites/Battle/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".png";
        return root + path;
    }

    public static string GetStorySpritePath(string name) {
        string path = "/Sprites/Story/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".png";
        return root + path;
    }

    /// <summary>
    /// Materials take ".mat".
    /// </summary>
    public static string GetMaterialPath(string name) {
        string path = "/Materials/" + name;
        if (GameSetting.isUseAssetBundle)
            path = path.ToLower();
        else
            path += ".mat";
        return root + path;
    }
}
