/*
 * Level entry; RatemeLevelHandler counts levels whose nowStars is above zero.
 */
namespace GameDataEditor
{
    public class GDELevelData : IGDEData
    {
        public int nowStars
        {
            get { return GetInt("nowStars"); }
            set { SetInt("nowStars", value); }
        }
    }
}
