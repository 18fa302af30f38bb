/*
 * Holds the player entry. money, gold and gameOil are read and written through the base's stores,
 * while FreeModeUnockStarNumber and MaxOil are read-only values from the entry's JSON.
 */
namespace GameDataEditor
{
    public class GDEUserData : IGDEData
    {
        public int money
        {
            get { return GetInt("money"); }
            set { SetInt("money", value); }
        }

        public int gold
        {
            get { return GetInt("gold"); }
            set { SetInt("gold", value); }
        }

        public float gameOil
        {
            get { return GetFloat("gameOil"); }
            set { SetFloat("gameOil", value); }
        }

        public int FreeModeUnockStarNumber
        {
            get { return Value("FreeModeUnockStarNumber").GetInt32(); }
        }

        public float MaxOil
        {
            // OilAdder caps refills at this value and divides by it for the fuel percentage.
            get { return Value("MaxOil").GetSingle(); }
        }
    }
}
