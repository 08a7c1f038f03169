/// <summary>
/// Loads FriendMaster rows through MasterTableBase from its fixed table path when Load is called.
/// </summary>
public class FriendMasterTable : MasterTableBase<FriendMaster>
{
    /// <summary>
    /// マスターデータのファイルパス
    /// </summary>
    static readonly string FilePath = "Table/tap - friend_table";

    /// <summary>
    /// マスターテーブル初期化
    /// </summary>
    public void Load()
    {
        Load(FilePath);
    }
}
