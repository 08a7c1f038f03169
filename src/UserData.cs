/// <summary>
/// バックエンドのユーザーデータクラス
/// </summary>
public class UserData
{
    /// <summary>
    /// サーバーの現在時刻（秒）0なら不明
    /// </summary>
    public int nowtime;
}
