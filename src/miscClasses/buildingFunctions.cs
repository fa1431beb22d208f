using System.Xml.Linq;
using System;
using System.IO;

namespace Sage.miscClasses
{
    public class buildingFunctions
    {
        #region Methods
        #region Buildings
        /// <summary>
        /// Switches between Shed and Big Shed. The type name, interior name and indoors
        /// upgradeLevel (0 or 1) are written together.
        /// </summary>
        public static void convertShed(ShedLevels targetLevel, XNode buildingNode)
        {
            switch (targetLevel)
            {
                case ShedLevels.Shed:
                    ClassBuilders._docController.nodeUpdate("buildingType","Shed", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/name", "Shed", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/upgradeLevel/int", "0", buildingNode);
                    break;
                case ShedLevels.BigShed:
                    ClassBuilders._docController.nodeUpdate("buildingType", "Big Shed", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/name", "Big Shed", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/upgradeLevel/int", "1", buildingNode);
                    break;
                default:
                    break;
            }
            
        }
        /// <summary>
        /// Writes the type name, interior name, animal door and capacity for the target level. Big
        /// and Deluxe share the door at (4, 3), while the basic barn uses (3, 3).
        /// </summary>
        public static void convertBarn(BarnLevels targetLevel, XNode buildingNode)
        {
            switch (targetLevel)
            {
                case BarnLevels.Barn:
                    ClassBuilders._docController.nodeUpdate("buildingType", "Barn", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/name", "Barn", buildingNode);
                    ClassBuilders._docController.nodeUpdate("animalDoor/X", "3", buildingNode);
                    ClassBuilders._docController.nodeUpdate("animalDoor/Y", "3", buildingNode);
                    ClassBuilders._docController.nodeUpdate("maxOccupants", "4", buildingNode);
                    break;
                case BarnLevels.BigBarn:
                    ClassBuilders._docController.nodeUpdate("buildingType", "Big Barn", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/name", "Big Barn", buildingNode);
                    ClassBuilders._docController.nodeUpdate("animalDoor/X", "4", buildingNode);
                    ClassBuilders._docController.nodeUpdate("animalDoor/Y", "3", buildingNode);
                    ClassBuilders._docController.nodeUpdate("maxOccupants", "8", buildingNode);
                    break;
                case BarnLevels.DeluxeBarn:
                    ClassBuilders._docController.nodeUpdate("buildingType", "Deluxe Barn", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/name", "Deluxe Barn", buildingNode);
                    ClassBuilders._docController.nodeUpdate("animalDoor/X", "4", buildingNode);
                    ClassBuilders._docController.nodeUpdate("animalDoor/Y", "3", buildingNode);
                    ClassBuilders._docController.nodeUpdate("maxOccupants", "12", buildingNode);
                    break;
                default:
                    break;
            }
            // This runs for every target, including a cast value outside the enum that skips the
            // switch. In that case only the two counters change.
            ClassBuilders._docController.nodeUpdate("daysUntilUpgrade", "0", buildingNode);
            ClassBuilders._docController.nodeUpdate("daysOfConstructionLeft", "0", buildingNode);
        }
        /// <summary>
        /// Same pattern as the barn, without an animal door. Capacities are written as literals: 4,
        /// 8 and 12.
        /// </summary>
        public static void convertCoop(CoopLevels targetLevel, XNode buildingNode)
        {
            switch (targetLevel)
            {
                case CoopLevels.Coop:
                    ClassBuilders._docController.nodeUpdate("buildingType", "Coop", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/name", "Coop", buildingNode);
                    ClassBuilders._docController.nodeUpdate("maxOccupants", "4", buildingNode);
                    break;
                case CoopLevels.BigCoop:
                    ClassBuilders._docController.nodeUpdate("buildingType", "Big Coop", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/name", "Big Coop", buildingNode);
                    ClassBuilders._docController.nodeUpdate("maxOccupants", "8", buildingNode);
                    break;
                case CoopLevels.DeluxeCoop:
                    ClassBuilders._docController.nodeUpdate("buildingType", "Deluxe Coop", buildingNode);
                    ClassBuilders._docController.nodeUpdate("indoors/name", "Deluxe Coop", buildingNode);
                    ClassBuilders._docController.nodeUpdate("maxOccupants", "12", buildingNode);
                    break;
                default:
                    break;
            }
            ClassBuilders._docController.nodeUpdate("daysUntilUpgrade", "0", buildingNode);
            ClassBuilders._docController.nodeUpdate("daysOfConstructionLeft", "0", buildingNode);
        }
        #endregion Buildings
        #region FarmHouse
        /// <summary>
        /// Raising the level stores one step below the target with one day pending. Lowering it, or
        /// setting the same level, writes the target directly with no days pending.
        /// </summary>
        public static void convertFarmHouse(string targetLevel, XNode buildingNode)
        {
            // Both strings must parse as Int16, so an empty or non-numeric stored level throws
            // FormatException. Example: stored 1, target 3 gives level 2 with
            // daysUntilHouseUpgrade 1.
            if (Convert.ToInt16(targetLevel) > Convert.ToInt16(ClassBuilders._docController.nodeValue("player/houseUpgradeLevel", "", buildingNode)))
            {
                decimal houseValue = Convert.ToDecimal(targetLevel) - 1;
                // The result drops below 0 only when the target is 0 or less yet still above a
                // negative stored level. It is clamped to 0 with no day pending.
                if (houseValue < 0)
                {
                    houseValue = 0;
                    ClassBuilders._docController.nodeUpdate("player/daysUntilHouseUpgrade", "0", buildingNode);
                }
                else
                {
                    ClassBuilders._docController.nodeUpdate("player/daysUntilHouseUpgrade", "1", buildingNode);
                }
                ClassBuilders._docController.nodeUpdate("player/houseUpgradeLevel", houseValue.ToString(),buildingNode);
            }
            else
            {
                ClassBuilders._docController.nodeUpdate("player/daysUntilHouseUpgrade", "0", buildingNode);
                ClassBuilders._docController.nodeUpdate("player/houseUpgradeLevel", targetLevel, buildingNode);
            }
        }
        #endregion FarmHouse
        #region Cabin
        /// <summary>
        /// Writes the enum's integer (0–3) to the farmhand's houseUpgradeLevel at once with no days
        /// pending. This is unlike the one-step deferral in convertFarmHouse.
        /// </summary>
        public static void convertCabin(CabinLevels targetLevel, XNode buildingNode)
        {
            decimal cabinValue = Convert.ToDecimal((int)targetLevel);
            ClassBuilders._docController.nodeUpdate("indoors/farmhand/daysUntilHouseUpgrade", "0", buildingNode);
            ClassBuilders._docController.nodeUpdate("indoors/farmhand/houseUpgradeLevel", cabinValue.ToString(), buildingNode);
        }
        /// <summary>
        /// Maps the enum to skin text. A value outside 0–2 writes an empty skinId.
        /// </summary>
        public static void convertCabinType(CabinTypes targetLevel, XNode buildingNode)
        {
            string cabinType = "";
            decimal cabinValue = Convert.ToDecimal((int)targetLevel);
            switch (cabinValue)
            {
                case 0:
                    cabinType = "Plank Cabin";
                    break;
                case 1:
                    cabinType = "Log Cabin";
                    break;
                case 2:
                    cabinType = "Stone Cabin";
                    break;
                default:
                    break;
            }
            ClassBuilders._docController.nodeUpdate("skinId/string", cabinType, buildingNode);
        }
        /// <summary>
        /// Overwrites the cabin's farmhandReference with the current tick count instead of removing
        /// it. The farmhand data under indoors is left in place.
        /// </summary>
        public static void Delete_Cabin_FarmHand(XNode rootnode)
        {
            string farmhandRef = DateTime.Now.Ticks.ToString();
            ClassBuilders._docController.nodeUpdate("indoors/farmhandReference", farmhandRef, rootnode);
        }
        /// <summary>
        /// Puts the farmhand kept in FarmHand.xml, beside the loaded save, in place of the cabin's
        /// farmhand. With no such file, or no farmhand in the cabin, nothing changes.
        /// </summary>
        public static void Import_Cabin_FarmHand(XNode rootnode)
        {
            string farmHandFile = Path.Combine(new FileInfo(ClassBuilders._docController.xDoc_File).DirectoryName, "FarmHand.xml");
            XNode farmhandNode = ClassBuilders._docController.nodeReturn("indoors/farmhand", rootnode);
            if (farmhandNode == null || !File.Exists(farmHandFile))
                return;
            ClassBuilders._docController.nodeReplace(File.ReadAllText(farmHandFile), farmhandNode);
        }
        /// <summary>
        /// Writes the cabin's farmhand to FarmHand.xml beside the loaded save. A cabin with no
        /// farmhand writes nothing.
        /// </summary>
        public static void Export_Cabin_FarmHand(XNode rootnode)
        {
            string farmHandFile = Path.Combine(new FileInfo(ClassBuilders._docController.xDoc_File).DirectoryName, "FarmHand.xml");
            XNode farmhandNode = ClassBuilders._docController.nodeReturn("indoors/farmhand", rootnode);
            if (farmhandNode == null)
                return;
            File.WriteAllText(farmHandFile, farmhandNode.ToString());
        }
        #endregion Cabin
        #endregion Methods
        #region Enums
        public enum FarmHouseLevels
        {
            Single,
            Double,
            Child_Room,
            Cellar
        }
        /// <summary>
        /// These numbers are written straight into houseUpgradeLevel, so the values and their order
        /// set the stored level.
        /// </summary>
        public enum CabinLevels
        {
            Single = 0,
            Double = 1,
            Child_Room = 2,
            Cellar = 3
        }
        /// <summary>
        /// The values select the skin name in convertCabinType. Any value outside 0–2 maps to an
        /// empty string.
        /// </summary>
        public enum CabinTypes
        {
            Plank_Cabin = 0,
            Log_Cabin = 1,
            Stone_Cabin = 2
        }
        public enum ShedLevels
        {
            Shed,
            BigShed
        }
        /// <summary>
        /// The values equal each level's maxOccupants, but convertBarn writes capacities as
        /// literals. Changing these numbers would not change occupancy.
        /// </summary>
        public enum BarnLevels
        {
            Barn = 4,
            BigBarn = 8,
            DeluxeBarn = 12
        }
        public enum CoopLevels
        {
            Coop = 4,
            BigCoop = 8,
            DeluxeCoop = 12
        }
        #endregion Enums
    }
}
