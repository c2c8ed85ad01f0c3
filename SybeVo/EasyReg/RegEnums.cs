namespace SybeVo.Win32.EasyReg
{
    //====================================================================
    // ルートキー
    //====================================================================
    public enum RegBaseKey
    {
        CurrentUser,
        LocalMachine
    }

    //====================================================================
    // Exec で行う操作
    //====================================================================
    public enum RegCommandOperation
    {
        // Leave the key or value as it is.
        None,
        Create,
        Delete
    }
}
