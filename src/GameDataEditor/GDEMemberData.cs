namespace GameDataEditor
{
    // A Member record of the game data (src/Resources/gde_data.json), read through DataManager.
    public class GDEMemberData
    {
        public string SkillName { get; set; }
        public int LV { get; set; }
        public int MaxLV { get; set; }
        public float Stat { get; set; }
        public int Cost { get; set; }
        public float ContinousTime { get; set; }
        public float AdditionalTime { get; set; }
        public float AdditionalCost { get; set; }
        public float CoolTIme { get; set; }
    }
}
