/*
 * Forms a tree in which each node holds a parent link and an ordered child list, and SetParent
 * keeps the two in step. The generic subclass casts parent and child lookups to T. Index, depth
 * and descendant queries walk these links: depth goes recursively up to the root, and GetAllChild
 * goes depth-first down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pellanix
{
    [Serializable]
    public class BaseTree
    {
        
        private BaseTree _parent;

        private List<BaseTree> children = new List<BaseTree>();

        /// <summary>
        /// Detaches the node from the old parent's list before attaching it, so a node sits in at
        /// most one child list, and passing null only detaches it. Setting the same parent again
        /// moves the node to the end of that parent's list.
        /// </summary>
        protected void SetParent(BaseTree value)
        {
            if (_parent != null)
            {
                _parent.children.Remove(this);
                _parent = null;
            }

            _parent = value;
            if (_parent != null)
            {
                _parent.children.Add(this);
            }
        }


        protected BaseTree GetParent()
        {
            return this._parent;
        }

        protected BaseTree GetChild(int index )
        {
            if (index<0 || index>=children.Count)
            {
                return null;
            }
            return children[index];
        }
        
        
        /// <summary>
        /// A root returns 0, the same value as a first child.
        /// </summary>
        public int GetIndexInParent()
        {
            if (_parent==null)
            {
                return 0;
            }
            return _parent.children.IndexOf(this);
        }
        
        public  int GetDepth()
        {
            if (_parent==null)
            {
                return 0;
            }
            return _parent.GetDepth()+1;
        }
        
        public int GetChildCount()
        {
            return children.Count;
        }

        public List<BaseTree> GetAllChild()
        {
            var childs = new List<BaseTree>();
            int child = GetChildCount();
            if (child==0)
            {
                return childs;
            }

            // Pre-order: each child is followed by all its descendants, so children A (with child
            // A1) and B give A, A1, B.
            for (int i = 0; i < child; i++)
            {
                var c = GetChild(i);
                childs.Add(c);
                childs.AddRange(c.GetAllChild());
            }

            return childs;
        }
    }

    [Serializable]
    public class BaseTree<T>:BaseTree where T:class
    {
        public T Parent
        {
            get { return GetParent() as T; }
            set { SetParent(value as BaseTree); }
        }

        public T GetChild(int index)
        {
            return base.GetChild(index) as T;
        }
    }
}
