/// <summary>
/// Loads HihouMaster rows through MasterTableBase from its fixed table path when Load is called.
/// </summary>
public class HihouMasterTable:MasterTableBase<HihouMaster>
{
    /// <summary>
    /// マスターデータのファイルパス
    /// </summary>
    static readonly string FilePath = "Table/tap - hihou_table";

    /// <summary>
    /// マスターテーブル初期化
    /// </summary>
    public void Load()
    {
        Load(FilePath);
    }
}
