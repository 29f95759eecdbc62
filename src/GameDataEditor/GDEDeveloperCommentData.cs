namespace GameDataEditor
{
    // A DeveloperComment record of the game data (src/Resources/gde_data.json), read through DataManager.
    public class GDEDeveloperCommentData
    {
        public string Part { get; set; }
        public string Intro { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string Comment3 { get; set; }
        public string Comment4 { get; set; }
        public string Comment5 { get; set; }
    }
}
