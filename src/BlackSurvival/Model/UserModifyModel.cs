namespace BlackSurvival.Model
{
    /// <summary>
    /// The settings of a user that the client sends back to the server (UserApi.modify).
    /// </summary>
    public class UserModifyModel
    {
        public long activeCharacterNum;
        public string lastword;
        public string watchword;
        public bool bgm;
        public bool soundEffect;
        public bool receivePushMsg;

        public UserModifyModel()
        { }

        public UserModifyModel(User user)
        {
            activeCharacterNum = user.activeCharacterNum;
            lastword = user.lastword;
            watchword = user.watchword;
            bgm = user.bgm;
            soundEffect = user.soundEffect;
            receivePushMsg = user.receivePushMsg;
        }
    }
}
