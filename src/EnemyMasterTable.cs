/// <summary>
/// Loads EnemyMaster rows through MasterTableBase from its fixed table path when Load is called.
/// </summary>
public class EnemyMasterTable:MasterTableBase<EnemyMaster>
{
    /// <summary>
    /// マスターデータのファイルパス
    /// </summary>
    static readonly string FilePath = "Table/tap - enemy_table";

    /// <summary>
    /// マスターテーブル初期化
    /// </summary>
    public void Load()
    {
        Load(FilePath);
    }
}
