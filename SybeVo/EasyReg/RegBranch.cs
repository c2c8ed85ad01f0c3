using System;
using System.Collections;
using System.Collections.Specialized;

namespace SybeVo.Win32.EasyReg
{
    /// <summary>
    /// A registry key and its children (sub-branches and values), held under the names they were
    /// made with, in the order they were made. A child's path is worked out from its parent's
    /// each time it is used, so moving a root moves its whole subtree.
    /// </summary>
    public class RegBranch : OrderedDictionary
    {
        private RegBranch parent;
        private string name = string.Empty;
        private RegBaseKey baseKey;
        private string key = string.Empty;
        private IRegTreeAccessible treeAccessor;
        private RegCommandOperation command = RegCommandOperation.None;

        //====================================================================
        // コンストラクタ
        //====================================================================
        public RegBranch(RegBaseKey baseKey, string key, IRegTreeAccessible accessor)
        {
            this.baseKey = baseKey;
            this.key = key;
            this.treeAccessor = accessor;
        }

        public RegBranch(RegBranch parent, string name)
        {
            this.parent = parent;
            this.name = name;

            // A child made again under the same name replaces the old one.
            ((IDictionary)parent)[name] = this;
        }

        //====================================================================
        // プロパティ
        //====================================================================
        public RegBranch this[string name]
        {
            get { return (RegBranch)base[name]; }
        }

        public RegBranch Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// The branch's own accessor if one was set, else its parent's.
        /// </summary>
        public IRegTreeAccessible TreeAccessor
        {
            get
            {
                if (treeAccessor == null && parent != null)
                {
                    return parent.TreeAccessor;
                }
                return treeAccessor;
            }
            set { treeAccessor = value; }
        }

        public RegCommandOperation Command
        {
            get { return command; }
            set { command = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public RegBaseKey BaseKey
        {
            get
            {
                if (parent != null)
                {
                    return parent.BaseKey;
                }
                return baseKey;
            }
            set { baseKey = value; }
        }

        /// <summary>
        /// The key's path below its base key: a root's own, a child's its parent's plus its name.
        /// </summary>
        public virtual string Key
        {
            get
            {
                if (parent != null)
                {
                    return parent.Key + @"\" + name;
                }
                return key;
            }
            set { key = value; }
        }

        //====================================================================
        // 読み書き
        //====================================================================
        public void Read()
        {
            Read(this);
        }

        public void Read(RegBranch branch)
        {
            branch.TreeAccessor.Read(branch);
        }

        public void Exec(RegBranch branch)
        {
            branch.TreeAccessor.Exec(branch);
        }

        public bool Exists()
        {
            return TreeAccessor.Exists(this);
        }
    }
}
