namespace SybeVo.Win32.EasyReg
{
    /// <summary>
    /// Reads a branch from a source and carries it out into a target. A value reads, writes,
    /// deletes and checks itself through the accessor of its branch.
    /// </summary>
    public interface IRegTreeAccessible
    {
        void Read(RegBranch branch);
        void Exec(RegBranch branch);
        bool Exists(RegBranch branch);
        void WriteValue(RegistryValue value);
        void DeleteValue(RegistryValue value);
    }
}
