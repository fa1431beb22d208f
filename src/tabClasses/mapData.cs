using System.Collections.Generic;
using System.Xml.Linq;

namespace Sage.tabClasses
{
    /// <summary>
    /// Lists the editable locations: every top-level GameLocation plus the Shed, AnimalHouse, Cabin
    /// and SlimeHutch building interiors.
    /// </summary>
    public class mapData
    {
        /// <summary>
        /// One static list is shared by all callers.
        /// </summary>
        private static List<CS_MapItems> _mapList = new List<CS_MapItems>();
        public static List<CS_MapItems> mapList
         {
            get
            {
                // Each get clears and refills that same instance, so a list taken from an earlier
                // read changes when the next read happens.
                _mapList.Clear();
                CS_MapItems singleLocation;
                foreach (XNode location in ClassBuilders._docController.nodesReturn("SaveGame/locations/GameLocation"))
                {
                    singleLocation = new CS_MapItems();
                    singleLocation.Display = ClassBuilders._docController.nodeValue("name", "", location);
                    singleLocation.xNode = location;
                    _mapList.Add(singleLocation);
                }
                CS_MapItems singleBuildingIndoor;
                // The type attribute is matched with local-name(), so its namespace prefix does
                // not affect the match.
                foreach (XNode shed in ClassBuilders._docController.nodesReturn("SaveGame/locations/GameLocation/buildings/Building/indoors[@*[local-name() = 'type']='Shed']"))
                {
                    singleBuildingIndoor = new CS_MapItems();
                    singleBuildingIndoor.Display = ClassBuilders._docController.nodeValue("name", "", shed);
                    singleBuildingIndoor.xNode = shed;
                    _mapList.Add(singleBuildingIndoor);
                }
                CS_MapItems singleAnimalIndoor;
                foreach (XNode animalHouse in ClassBuilders._docController.nodesReturn("SaveGame/locations/GameLocation/buildings/Building/indoors[@*[local-name() = 'type']='AnimalHouse']"))
                {
                    singleAnimalIndoor = new CS_MapItems();
                    singleAnimalIndoor.Display = ClassBuilders._docController.nodeValue("name", "", animalHouse);
                    singleAnimalIndoor.xNode = animalHouse;
                    _mapList.Add(singleAnimalIndoor);
                }
                CS_MapItems singleFarmHouseIndoor;
                foreach (XNode farmhouse in ClassBuilders._docController.nodesReturn("SaveGame/locations/GameLocation/buildings/Building/indoors[@*[local-name() = 'type']='Cabin']"))
                {
                    singleFarmHouseIndoor = new CS_MapItems();
                    singleFarmHouseIndoor.Display = ClassBuilders._docController.nodeValue("name", "", farmhouse);
                    singleFarmHouseIndoor.xNode = farmhouse;
                    _mapList.Add(singleFarmHouseIndoor);
                }
                CS_MapItems singleSlimeHutchIndoor;
                foreach (XNode slimehutch in ClassBuilders._docController.nodesReturn("SaveGame/locations/GameLocation/buildings/Building/indoors[@*[local-name() = 'type']='SlimeHutch']"))
                {
                    singleSlimeHutchIndoor = new CS_MapItems();
                    singleSlimeHutchIndoor.Display = ClassBuilders._docController.nodeValue("name", "", slimehutch);
                    singleSlimeHutchIndoor.xNode = slimehutch;
                    _mapList.Add(singleSlimeHutchIndoor);
                }
                // Sorts by display name with a culture-sensitive comparison. Interiors end up
                // mixed in with locations by name rather than grouped by kind.
                _mapList.Sort((x, y) => x.Display.CompareTo(y.Display));
                return _mapList;
            }
        }
        public struct CS_MapItems
        {
            public string Display { get; set; }
            public XNode xNode { get; set; }
        }
        /// <summary>
        /// Returns null, not an empty sequence, when no node is given or the query throws. Callers
        /// must check for null before iterating.
        /// </summary>
        public static IEnumerable<XNode> nodesReturn(string query,XNode xNode=null)
        {
            if (xNode == null) return null;
            try
            {
                return ClassBuilders._docController.nodesReturn(query,xNode);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
