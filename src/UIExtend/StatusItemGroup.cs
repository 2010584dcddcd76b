/*
 * Builds tab items by cloning a prefab under this transform, keyed by index, and keeps at most one
 * switched on. Either InitGroup overload destroys earlier items, creates new ones tagged 0 to n-1,
 * routes each item's click to onClickedItem, and then selects the default tag. Selecting, by init
 * or click, stores CurItemTag, sets IsOn on every item and invokes the change callback, which
 * reads CurItemTag to learn the choice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Plugins.Options;

namespace UIExtend
{
    public class StatusItemGroup : MonoBehaviour
    {
        public BaseStatusItem PrefabStatusItem;
        private Dictionary<int, BaseStatusItem> statusItemDic_ = new Dictionary<int, BaseStatusItem>();

        //当前状态Tag
        public int CurItemTag
        {
            get;
            set;
        }

        //状态变动回调处理
        public UnityAction OnStatusItemChangeHandler
        {
            get;
            set;
        }

        void Awake()
        {

        }

        //原型样式方式初始化
        public virtual bool InitGroup(List<string> nameList, int defaultTag = 0)
        {
            // A null list throws here before the check; an empty list logs an error and returns
            // false.
            int count = nameList.Count;
            if (count <= 0 || null == PrefabStatusItem)
            {
                Debug.LogError("InitGroup error!");
                return false;
            }
            //清理之前的
            foreach (KeyValuePair<int, BaseStatusItem> item in statusItemDic_)
            {
                // Destroy is deferred to frame end, so old items stay under this transform while
                // the new ones are added.
                Destroy(item.Value.gameObject);
            }
            statusItemDic_.Clear();
            //创建状态组
            for (int i = 0; i < count; i++)
            {
                BaseStatusItem item = GameObject.Instantiate<BaseStatusItem>(PrefabStatusItem);
                item.transform.SetParent(transform,false);
                item.InitStatusItem(nameList[i]);
                // Tags equal the list index, so the third name gets tag 2, the same as its
                // dictionary key.
                item.ItemTag = i ;
                UIEvents.Listen(item.gameObject).onClick = onClickedItem;
                statusItemDic_.Add(i, item);
            }

            // defaultTag is not range-checked: with 3 items and tag 5 every item turns off, yet
            // CurItemTag becomes 5 and the callback still fires.
            switchTag(defaultTag);
            return true;
        }

        //直接按照原型中的内容，组成item组
        public virtual bool InitGroup(int itemCount, int defaultTag = 0)
        {
            if (itemCount <= 0 || null == PrefabStatusItem)
            {
                Debug.LogError("InitGroup error!");
                return false;
            }
            //清理之前的
            foreach (KeyValuePair<int, BaseStatusItem> item in statusItemDic_)
            {
                Destroy(item.Value.gameObject);
            }
            statusItemDic_.Clear();
            //创建状态组
            for (int i = 0; i < itemCount; i++)
            {
                BaseStatusItem item = GameObject.Instantiate<BaseStatusItem>(PrefabStatusItem);
                item.transform.SetParent(transform,false);
                // InitStatusItem is not called here, so each clone keeps the prefab's own content.
                item.ItemTag = i;
                UIEvents.Listen(item.gameObject).onClick = onClickedItem;
                statusItemDic_.Add(i, item);
            }

            switchTag(defaultTag);
            return true;
        }

        private void switchTag(int tag)
        {
            CurItemTag = tag;
            foreach (KeyValuePair<int,BaseStatusItem> item in statusItemDic_)
            {
                item.Value.IsOn = (item.Value.ItemTag == tag) ? true : false;
            }

            if (null != OnStatusItemChangeHandler)
            {
                OnStatusItemChangeHandler();
            }
        }

        //点击了item
        void onClickedItem(GameObject go)
        {
            // The click comes from an item's root object, which carries the BaseStatusItem.
            BaseStatusItem curItem = go.GetComponent<BaseStatusItem>();
            switchTag(curItem.ItemTag);
        }


    }
}
