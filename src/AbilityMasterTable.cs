/// <summary>
/// Loads AbilityMaster rows through MasterTableBase from its fixed table path when Load is called.
/// </summary>
public class AbilityMasterTable : MasterTableBase<AbilityMaster>
{
    /// <summary>
    /// マスターデータのファイルパス
    /// </summary>
    static readonly string FilePath = "Table/tap - ability_table";

    /// <summary>
    /// マスターテーブル初期化
    /// </summary>
    public void Load()
    {
        Load(FilePath);
    }
}
