/// <summary>
/// Loads BossMaster rows (the area bosses) through MasterTableBase from its fixed table path when
/// Load is called.
/// </summary>
public class BossMasterTable : MasterTableBase<BossMaster>
{
    /// <summary>
    /// マスターデータのファイルパス
    /// </summary>
    static readonly string FilePath = "Table/tap - boss_table";

    /// <summary>
    /// マスターテーブル初期化
    /// </summary>
    public void Load()
    {
        Load(FilePath);
    }
}
