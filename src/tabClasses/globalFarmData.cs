using System;
using System.Linq;
using System.Xml.Linq;
using Sage.tabClasses;

namespace Sage.tabClasses
{
    /// <summary>
    /// Wraps the SaveGame element. Every property reads or writes a path relative to RootNode, so
    /// nothing is cached and each get reflects the current document.
    /// </summary>
    public class globalFarmData
    {
        /// <summary>
        /// A new wrapper is built on every access, so two reads give two objects over the same
        /// SaveGame node. Setters change the shared document, not the instance.
        /// </summary>
        public static globalFarmData globalFarmDataObject
        {
            get
            {
                return new globalFarmData
                {
                    RootNode = ClassBuilders._docController.nodeReturn("SaveGame")
                };
            }
        }

        private XNode _RootNode;
        /// <summary>
        /// Must be set before any property is used, because every path below is resolved from it.
        /// </summary>
        public XNode RootNode { get { return _RootNode; } set { _RootNode = value; } }
        public string farmName
        {
            get
            {
                string return_farmName = ClassBuilders._docController.nodeValue("player/farmName", "", RootNode);
                return return_farmName;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("player/farmName", value, RootNode);
            }
        }
        /// <summary>
        /// Reads the stored level as plain text. The setter goes through convertFarmHouse, so the
        /// value read back can be one lower than the value just set.
        /// </summary>
        public string houseUpgradeLevel
        {
            get
            {
                string return_houseUpgradeLevel = ClassBuilders._docController.nodeValue("player/houseUpgradeLevel", "", RootNode);
                return return_houseUpgradeLevel;
            }
            // convertFarmHouse also writes player/daysUntilHouseUpgrade. Both the new and the
            // stored level must parse as Int16. Setting "3" over a stored "1" stores "2" with one
            // day pending.
            set
            {
                miscClasses.buildingFunctions.convertFarmHouse(value,RootNode);
            }
        }
        /// <summary>
        /// Maps between stored values and a numeric index. "0"–"6" pass through unchanged, and a
        /// stored "MeadowlandsFarm" reads as "7". Any other stored value reads as an empty string.
        /// </summary>
        public string whichFarm
        {
            get
            {
                string return_whichFarmString = ClassBuilders._docController.nodeValue("whichFarm", "", RootNode);
                string return_whichFarmInt = "";
                switch (return_whichFarmString) 
                {
                    case "0":
                        return_whichFarmInt = "0";
                        break;
                    case "1":
                        return_whichFarmInt = "1";
                        break;
                    case "2":
                        return_whichFarmInt = "2";
                        break;
                    case "3":
                        return_whichFarmInt = "3";
                        break;
                    case "4":
                        return_whichFarmInt = "4";
                        break;
                    case "5":
                        return_whichFarmInt = "5";
                        break;
                    case "6":
                        return_whichFarmInt = "6";
                        break;
                    case "MeadowlandsFarm":
                        return_whichFarmInt = "7";
                        break;
                }
                return return_whichFarmInt;
            }
            set
            {
                string return_whichFarmString = "";
                // The reverse mapping. Any value outside "0"–"7" falls through every case and
                // writes an empty string to whichFarm.
                switch (value)
                {
                    case "0":
                        return_whichFarmString = "0";
                        break;
                    case "1":
                        return_whichFarmString = "1";
                        break;
                    case "2":
                        return_whichFarmString = "2";
                        break;
                    case "3":
                        return_whichFarmString = "3";
                        break;
                    case "4":
                        return_whichFarmString = "4";
                        break;
                    case "5":
                        return_whichFarmString = "5";
                        break;
                    case "6":
                        return_whichFarmString = "6";
                        break;
                    case "7":
                        return_whichFarmString = "MeadowlandsFarm";
                        break;
                }
                ClassBuilders._docController.nodeUpdate("whichFarm", return_whichFarmString, RootNode);
            }
        }
        public string currentSeason
        {
            get
            {
                string return_currentSeason = ClassBuilders._docController.nodeValue("currentSeason", "", RootNode);
                return return_currentSeason;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("currentSeason", value, RootNode);
            }
        }
        /// <summary>
        /// Typed view of the same currentSeason element that the string property uses.
        /// </summary>
        public Seasons CurrentSeason
        {
            get
            {
                Seasons return_Seasons;
                // Parsing ignores case. If the text is empty or unknown, TryParse leaves the
                // default, so the getter returns spring.
                Enum.TryParse(ClassBuilders._docController.nodeValue("currentSeason", "", RootNode), true, out return_Seasons);
                return return_Seasons;
            }
            set
            {
                // Writes the lowercase enum name, which is the text the getter parses back.
                ClassBuilders._docController.nodeUpdate("currentSeason", value.ToString(), RootNode);
            }
        }
        public string dayOfMonth
        {
            get
            {
                string return_dayOfMonth = ClassBuilders._docController.nodeValue("dayOfMonth", "", RootNode);
                return return_dayOfMonth;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("dayOfMonth", value, RootNode);
            }
        }
        public string year
        {
            get
            {
                string return_year = ClassBuilders._docController.nodeValue("year", "", RootNode);
                return return_year;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("year", value, RootNode);
            }
        }
        public string daysPlayed
        {
            get
            {
                string return_daysPlayed = ClassBuilders._docController.nodeValue("player/stats/daysPlayed", "", RootNode);
                return return_daysPlayed;
            }
            // XML names are case-sensitive, so daysPlayed and DaysPlayed are distinct elements.
            // The setter keeps both in step, while the getter reads only the lowercase one.
            set
            {
                ClassBuilders._docController.nodeUpdate("player/stats/daysPlayed", value, RootNode);
                ClassBuilders._docController.nodeUpdate("player/stats/DaysPlayed", value, RootNode);
            }
        }
        public string horseName
        {
            get
            {
                string return_horseName = ClassBuilders._docController.nodeValue("horseName", "", RootNode);
                return return_horseName;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("horseName", value, RootNode);
            }
        }
        public string whichPetBreed
        {
            get
            {
                string return_whichPetBreed = ClassBuilders._docController.nodeValue("player/whichPetBreed", "", RootNode);
                return return_whichPetBreed;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("player/whichPetBreed", value, RootNode);
            }
        }
        public string piecesOfHay
        {
            get
            {
                string return_piecesOfHay = ClassBuilders._docController.nodeValue("locations/GameLocation/piecesOfHay", "", RootNode);
                return return_piecesOfHay;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("locations/GameLocation/piecesOfHay", value, RootNode);
            }
        }
        public string goldenWalnuts
        {
            get
            {
                string return_goldenWalnuts = ClassBuilders._docController.nodeValue("goldenWalnuts", "", RootNode);
                return return_goldenWalnuts;
            }
            // Writes the same count to goldenWalnuts and goldenWalnutsFound so the two stay equal.
            // The getter reads goldenWalnuts only.
            set
            {
                ClassBuilders._docController.nodeUpdate("goldenWalnuts", value, RootNode);
                ClassBuilders._docController.nodeUpdate("goldenWalnutsFound", value, RootNode);
            }
        }
        /// <summary>
        /// The weather flags are written exactly as given. Nothing checks that the text is a
        /// boolean or that only one kind of weather is set.
        /// </summary>
        public string isDebrisWeather
        {
            get
            {
                string return_isDebrisWeather = ClassBuilders._docController.nodeValue("isDebrisWeather", "", RootNode);
                return return_isDebrisWeather;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("isDebrisWeather", value, RootNode);
            }
        }
        public string isRaining
        {
            get
            {
                string return_isRaining = ClassBuilders._docController.nodeValue("isRaining", "", RootNode);
                return return_isRaining;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("isRaining", value, RootNode);
            }
        }
        public string isLightning
        {
            get
            {
                string return_isLightning = ClassBuilders._docController.nodeValue("isLightning", "", RootNode);
                return return_isLightning;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("isLightning", value, RootNode);
            }
        }
        public string isSnowing
        {
            get
            {
                string return_isSnowing = ClassBuilders._docController.nodeValue("isSnowing", "", RootNode);
                return return_isSnowing;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("isSnowing", value, RootNode);
            }
        }
        public string weddingToday
        {
            get
            {
                string return_weddingToday = ClassBuilders._docController.nodeValue("weddingToday", "", RootNode);
                return return_weddingToday;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("weddingToday", value, RootNode);
            }
        }
        public string shouldSpawnMonsters
        {
            get
            {
                string return_shouldSpawnMonsters = ClassBuilders._docController.nodeValue("shouldSpawnMonsters", "", RootNode);
                return return_shouldSpawnMonsters;
            }
            set
            {
                ClassBuilders._docController.nodeUpdate("shouldSpawnMonsters", value, RootNode);
            }
        }

        public void ForgetCaveChoice()
        {
            //magic number is the event ID that gets recorded in event seen logs. 
            ClassBuilders._docController.nodeDelete("SaveGame/player/eventsSeen/int[text()='65']");
            //This line removes current choice from save file.
            ClassBuilders._docController.nodeDelete("player/caveChoice", RootNode);
            return;
        }
        /// <summary>
        /// Member names must match the stored season text, because the setter writes
        /// value.ToString(). Spring comes first, so it is also the fallback when parsing fails.
        /// </summary>
        public enum Seasons
        {
            spring,
            summer,
            fall,
            winter
        }
    }
}
