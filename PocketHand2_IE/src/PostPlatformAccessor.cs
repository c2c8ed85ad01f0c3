using System;
using SybeVo.Win32.EasyReg;

namespace PocketHand2
{
    /// <summary>
    /// Reads and writes "5.0\User Agent\Post Platform", where the token that IE Mobile adds to
    /// its user agent is the name of a value whose data is empty.
    /// </summary>
    public class PostPlatformAccessor : RegTreeInFacadeAccessor
    {
        public PostPlatformAccessor(RegFacade facade) : base(facade)
        {
        }

        /// <summary>
        /// Rebuilds the branch's values from the key's values. A key that holds none yields one
        /// value named "Value", the no-token state.
        /// </summary>
        public override void Read(RegBranch branch)
        {
            if (branch is RegistryValue)
            {
                base.Read(branch);
                return;
            }

            branch.Clear();
            branch.Command = Facade.KeyState(branch.BaseKey, branch.Key);

            string[] names = Facade.GetValueNames(branch.BaseKey, branch.Key);
            if (names.Length == 0)
            {
                names = new string[] { "Value" };
            }
            foreach (string name in names)
            {
                new RegistryValue(branch, name, StringConverter.GetInstance());
            }
        }

        /// <summary>
        /// The key keeps only the branch's values, so the value under the name a value had before
        /// it was renamed goes first.
        /// </summary>
        public override void WriteValue(RegistryValue value)
        {
            foreach (string name in Facade.GetValueNames(value.BaseKey, value.Key))
            {
                bool kept = false;
                foreach (RegBranch other in value.Parent.Values)
                {
                    kept = kept || other.Name.Equals(name);
                }
                if (!kept)
                {
                    Facade.DeleteValue(value.BaseKey, value.Key, name);
                }
            }
            base.WriteValue(value);
        }
    }
}
