namespace GameDataEditor
{
    // A TalkBox record of the game data (src/Resources/gde_data.json), read through DataManager.
    public class GDETalkBoxData
    {
        public string Talk1 { get; set; }
        public string Talk2 { get; set; }
        public string Talk3 { get; set; }
        public string Talk4 { get; set; }
        public string Talk5 { get; set; }
    }
}
