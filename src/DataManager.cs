//負責管理遊戲存讀檔的腳本（通用）
static class DataManager
{
    //管理玩家的遊戲資料
    public static PlayerData playerdata;
}
