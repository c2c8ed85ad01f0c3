using System;

namespace SybeVo.Win32.EasyReg
{
    /// <summary>
    /// Reads a branch from its facade and carries it out into the same facade.
    /// </summary>
    public class RegTreeInFacadeAccessor : IRegTreeAccessible
    {
        private RegFacade facade;

        public RegTreeInFacadeAccessor(RegFacade facade)
        {
            this.facade = facade;
        }

        public RegFacade Facade
        {
            get { return facade; }
            set { facade = value; }
        }

        protected static RegBranch[] Children(RegBranch branch)
        {
            RegBranch[] children = new RegBranch[branch.Count];
            branch.Values.CopyTo(children, 0);
            return children;
        }

        /// <summary>
        /// Reading sets each Command to the state the facade gives; a missing value that may be
        /// missing is recorded as deleted. Each child is read through its own accessor.
        /// </summary>
        public virtual void Read(RegBranch branch)
        {
            RegistryValue value = branch as RegistryValue;
            if (value != null)
            {
                RegCommandOperation state = facade.ValueState(value.BaseKey, value.Key, value.Name);
                value.Data = facade.GetValue(value.BaseKey, value.Key, value.Name);
                if (state == RegCommandOperation.None && value.Deletable)
                {
                    state = RegCommandOperation.Delete;
                }
                value.Command = state;
                return;
            }

            branch.Command = facade.KeyState(branch.BaseKey, branch.Key);
            foreach (RegBranch child in Children(branch))
            {
                child.Read(child);
            }
        }

        /// <summary>
        /// A Delete key goes with its subtree; otherwise each value is set or removed as its
        /// Command says, and each child is carried out through its own accessor.
        /// </summary>
        public virtual void Exec(RegBranch branch)
        {
            RegistryValue value = branch as RegistryValue;
            if (value != null)
            {
                if (value.Command == RegCommandOperation.Create)
                {
                    WriteValue(value);
                }
                else if (value.Command == RegCommandOperation.Delete)
                {
                    DeleteValue(value);
                }
                return;
            }

            if (branch.Command == RegCommandOperation.Delete)
            {
                facade.DeleteKey(branch.BaseKey, branch.Key);
                return;
            }
            if (branch.Command == RegCommandOperation.Create)
            {
                facade.CreateKey(branch.BaseKey, branch.Key);
            }
            foreach (RegBranch child in Children(branch))
            {
                child.Exec(child);
            }
        }

        public virtual bool Exists(RegBranch branch)
        {
            if (branch is RegistryValue)
            {
                return facade.ValueState(branch.BaseKey, branch.Key, branch.Name) == RegCommandOperation.Create;
            }
            return facade.KeyState(branch.BaseKey, branch.Key) == RegCommandOperation.Create;
        }

        public virtual void WriteValue(RegistryValue value)
        {
            facade.SetValue(value.BaseKey, value.Key, value.Name, value.Data);
        }

        public virtual void DeleteValue(RegistryValue value)
        {
            facade.DeleteValue(value.BaseKey, value.Key, value.Name);
        }
    }

    /// <summary>
    /// The real registry.
    /// </summary>
    public class RegTreeAccessor : RegTreeInFacadeAccessor
    {
        private static RegTreeAccessor instance;

        public static RegTreeAccessor GetInstance()
        {
            if (instance == null)
            {
                instance = new RegTreeAccessor();
            }
            return instance;
        }

        private RegTreeAccessor() : base(RegTreeFacade.GetInstance())
        {
        }
    }

    /// <summary>
    /// A .reg file.
    /// </summary>
    public class RegFileTreeAccessor : RegTreeInFacadeAccessor
    {
        public RegFileTreeAccessor(RegFileFacade facade) : base(facade)
        {
        }
    }

    /// <summary>
    /// Reads a branch by rebuilding its sub-branches from the registry key's subkeys, and writes
    /// nothing.
    /// </summary>
    public class RegTreeBuildAccessor : RegTreeInFacadeAccessor
    {
        private static RegTreeBuildAccessor instance;

        public static RegTreeBuildAccessor GetInstance()
        {
            if (instance == null)
            {
                instance = new RegTreeBuildAccessor();
            }
            return instance;
        }

        private RegTreeBuildAccessor() : base(RegTreeFacade.GetInstance())
        {
        }

        public override void Read(RegBranch branch)
        {
            branch.Clear();
            branch.Command = Facade.KeyState(branch.BaseKey, branch.Key);
            foreach (string name in Facade.GetSubKeyNames(branch.BaseKey, branch.Key))
            {
                new RegBranch(branch, name);
            }
        }

        public override void Exec(RegBranch branch)
        {
        }
    }
}
