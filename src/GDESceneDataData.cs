/*
 * Scene entry holding only an unlock flag, stored through GetBool/SetBool.
 */
namespace GameDataEditor
{
    public class GDESceneDataData : IGDEData
    {
        public bool isunlcok
        {
            get { return GetBool("isunlcok"); }
            set { SetBool("isunlcok", value); }
        }
    }
}
