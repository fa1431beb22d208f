using System;
using System.Xml.Linq;
using System.Collections.Generic;


namespace Sage.tabClasses
{
    /// <summary>
    /// Has two roles. The static storageList lists every item container in the save. Instance
    /// properties wrap a single Item through RootNode.
    /// </summary>
    public class storageData
        {
            /// <summary>
            /// A shared static list that is cleared and refilled on every get, so a list taken
            /// earlier changes on the next read.
            /// </summary>
            private static List<CS_StorageItems> _storageList = new List<CS_StorageItems>();
            public static List<CS_StorageItems> storageList
            {
                get
                {
                    _storageList.Clear();
                    // Host backpack. It is added only when the items element exists.
                    CS_StorageItems playerInventory = new CS_StorageItems { Display = "BackPack", xNode = ClassBuilders._docController.nodeReturn("SaveGame/player/items")};
                    if (playerInventory.xNode != null)
                    {
                        // The name is reached from an Item child up to the player. A backpack with
                        // no Item child therefore keeps the plain "BackPack" label.
                        if(ClassBuilders._docController.nodeReturn("Item/ancestor::player/name", playerInventory.xNode) != null)
                        {
                            playerInventory.Display = playerInventory.Display + " - " + ClassBuilders._docController.nodeValue("Item/ancestor::player/name", "", playerInventory.xNode);
                        }
                        _storageList.Add(playerInventory);
                    }
                    // Farmhands held inside cabin interiors. Each backpack is labelled with its
                    // farmhand's name when one is present.
                    foreach (XNode cabinFarmHand in ClassBuilders._docController.nodesReturn("SaveGame/locations/GameLocation/buildings/Building/indoors[@*[local-name() = 'type']='Cabin']/farmhand/items"))
                    {
                        string catName = "BackPack";
                        if (ClassBuilders._docController.nodeReturn("ancestor::farmhand/name", cabinFarmHand) != null)
                        {
                            catName = catName + " - " + ClassBuilders._docController.nodeValue("ancestor::farmhand/name", "", cabinFarmHand);
                        }
                        playerInventory = new CS_StorageItems
                        {
                            Display = catName,
                            xNode = cabinFarmHand
                        };
                        _storageList.Add(playerInventory);
                    }
                    // Searches the whole document, so farmhands kept in a farmhands list are
                    // listed as well, labelled "BackPack - name".
                    foreach (XNode farmHand in ClassBuilders._docController.nodesReturn("//farmhands/Farmer/items"))
                    {
                        string fName = "BackPack";
                        if (ClassBuilders._docController.nodeReturn("ancestor::Farmer/name", farmHand) != null)
                        {
                            fName = fName + " - " + ClassBuilders._docController.nodeValue("ancestor::Farmer/name", "", farmHand);
                        }
                        playerInventory = new CS_StorageItems
                        {
                            Display = fName,
                            xNode = farmHand
                        };
                        _storageList.Add(playerInventory);
                    }
                    // Host fridge, looked up only in the FarmHouse-typed location. It is added
                    // only when the items element exists and is labelled with the host player's
                    // name.
                    playerInventory = new CS_StorageItems { Display = "Fridge", xNode = ClassBuilders._docController.nodeReturn("SaveGame/locations/GameLocation[@*[local-name() = 'type']='FarmHouse']/fridge/items")};
                    if(playerInventory.xNode != null)
                    {
                        if(ClassBuilders._docController.nodeReturn("SaveGame/player/name") != null)
                        {
                            playerInventory.Display = playerInventory.Display + " - " + ClassBuilders._docController.nodeValue("SaveGame/player/name", "", null);
                        }
                        _storageList.Add(playerInventory);
                    }
                    // Cabin fridges. ancestor::indoors ties each fridge to the farmhand of the
                    // same interior.
                    foreach (XNode cabinFridge in ClassBuilders._docController.nodesReturn("SaveGame/locations/GameLocation/buildings/Building/indoors[@*[local-name() = 'type']='Cabin']/fridge/items"))
                    {
                        string catName = "Fridge";
                        if (ClassBuilders._docController.nodeReturn("ancestor::indoors/farmhand/name", cabinFridge) != null)
                        {
                            catName = catName + " - " + ClassBuilders._docController.nodeValue("ancestor::indoors/farmhand/name", "", cabinFridge);
                        }
                        playerInventory = new CS_StorageItems
                        {
                            Display = catName,
                            xNode = cabinFridge
                        };
                        _storageList.Add(playerInventory);
                    }
                    // Chests anywhere in the document. Labels are built as "Chest - DisplayName -
                    // Category - Name" from the parts that exist.
                    foreach(XNode objChest in ClassBuilders._docController.nodesReturn("//Object[@*[local-name() = 'type']='Chest']"))
                    {
                        string catName = "Chest";
                        if (ClassBuilders._docController.nodeReturn("DisplayName", objChest) != null)
                        {
                            // A DisplayName equal to "Chest" is skipped to avoid "Chest - Chest".
                            // Example: DisplayName "Chest" with Category "Seeds" gives "Chest -
                            // Seeds".
                            if (ClassBuilders._docController.nodeValue("DisplayName", "", objChest) != catName)
                            {
                                catName = catName + " - " + ClassBuilders._docController.nodeValue("DisplayName", "", objChest);
                            }
                        }
                        // Finds the modData item whose key string matches, then steps back up to
                        // that item's value/string.
                        if (ClassBuilders._docController.nodeReturn("modData/item/key[string='Pathoschild.ChestsAnywhere/Category']/ancestor::item/value/string", objChest) != null)
                        {
                            catName = catName + " - " + ClassBuilders._docController.nodeValue("modData/item/key[string='Pathoschild.ChestsAnywhere/Category']/ancestor::item/value/string", "", objChest);
                        }
                        if (ClassBuilders._docController.nodeReturn("modData/item/key[string='Pathoschild.ChestsAnywhere/Name']/ancestor::item/value/string", objChest) != null)
                        {
                            catName = catName + " - " + ClassBuilders._docController.nodeValue("modData/item/key[string='Pathoschild.ChestsAnywhere/Name']/ancestor::item/value/string", "", objChest);
                        }
                        // xNode is the chest's items child, not the chest. It is added without
                        // checking that child, unlike the backpack and fridge entries.
                        playerInventory = new CS_StorageItems
                        {
                            Display = catName,
                            xNode = ClassBuilders._docController.nodeReturn("items",objChest)
                        };
                        _storageList.Add(playerInventory);
                    }
                    // Chests held inside another object. Here the outer Object's DisplayName
                    // replaces "Embedded Chest" instead of being appended, so an outer name
                    // "Workbench" gives the label "Workbench".
                    foreach (XNode heldObjChest in ClassBuilders._docController.nodesReturn("//heldObject[@*[local-name() = 'type']='Chest']"))
                    {
                        string catName = "Embedded Chest";
                        if (ClassBuilders._docController.nodeReturn("ancestor::Object/DisplayName", heldObjChest) != null)
                        {
                            if (ClassBuilders._docController.nodeValue("ancestor::Object/DisplayName", "", heldObjChest) != catName)
                            {
                                catName = ClassBuilders._docController.nodeValue("ancestor::Object/DisplayName", "", heldObjChest);
                            }
                        }
                        if (ClassBuilders._docController.nodeReturn("modData/item/key[string='Pathoschild.ChestsAnywhere/Category']/ancestor::item/value/string", heldObjChest) != null)
                        {
                            catName = catName + " - " + ClassBuilders._docController.nodeValue("modData/item/key[string='Pathoschild.ChestsAnywhere/Category']/ancestor::item/value/string", "", heldObjChest);
                        }
                        if (ClassBuilders._docController.nodeReturn("modData/item/key[string='Pathoschild.ChestsAnywhere/Name']/ancestor::item/value/string", heldObjChest) != null)
                        {
                            catName = catName + " - " + ClassBuilders._docController.nodeValue("modData/item/key[string='Pathoschild.ChestsAnywhere/Name']/ancestor::item/value/string", "", heldObjChest);
                        }
                        playerInventory = new CS_StorageItems
                        {
                            Display = catName,
                            xNode = ClassBuilders._docController.nodeReturn("items", heldObjChest)
                        };
                        _storageList.Add(playerInventory);
                    }
                    // Hut contents sit under output, so the label, the modData lookups and xNode
                    // are all taken relative to output.
                    foreach (XNode objJChest in ClassBuilders._docController.nodesReturn("//Building[@*[local-name() = 'type']='JunimoHut']"))
                    {
                        string catName = "JunimoHut";
                        if (ClassBuilders._docController.nodeReturn("output/DisplayName", objJChest) != null)
                        {
                            if (ClassBuilders._docController.nodeValue("output/DisplayName", "", objJChest) != catName)
                            {
                                catName = catName + " - " + ClassBuilders._docController.nodeValue("output/DisplayName", "", objJChest);
                            }
                        }
                        if (ClassBuilders._docController.nodeReturn("output/modData/item/key[string='Pathoschild.ChestsAnywhere/Category']/ancestor::item/value/string", objJChest) != null)
                        {
                            catName = catName + " - " + ClassBuilders._docController.nodeValue("output/modData/item/key[string='Pathoschild.ChestsAnywhere/Category']/ancestor::item/value/string", "", objJChest);
                        }
                        if (ClassBuilders._docController.nodeReturn("output/modData/item/key[string='Pathoschild.ChestsAnywhere/Name']/ancestor::item/value/string", objJChest) != null)
                        {
                            catName = catName + " - " + ClassBuilders._docController.nodeValue("output/modData/item/key[string='Pathoschild.ChestsAnywhere/Name']/ancestor::item/value/string", "", objJChest);
                        }
                        playerInventory = new CS_StorageItems
                        {
                            Display = catName,
                            xNode = ClassBuilders._docController.nodeReturn("output/items", objJChest)
                        };
                        _storageList.Add(playerInventory);
                    }
                    // The junimoChest element itself is the container, with no items step. Every
                    // match gets the same fixed label.
                    foreach (XNode jChest in ClassBuilders._docController.nodesReturn("//junimoChest"))
                    {
                        string catName = "Junimo Chest Content";
                        playerInventory = new CS_StorageItems
                        {
                            Display = catName,
                            xNode = jChest
                        };
                        _storageList.Add(playerInventory);
                    }
                    // Order is backpacks, fridges, chests, embedded chests, huts, then junimo
                    // chests. This list is not sorted, unlike the map list.
                    return _storageList;
                }
            }
            /// <summary>
            /// Returns the Item children of a container. Returns null, not an empty sequence, when
            /// no node is given or the query throws.
            /// </summary>
            public static IEnumerable<XNode> itemsReturn(XNode xNode = null)
            {
                if (xNode == null) return null;
                try
                {
                    return ClassBuilders._docController.nodesReturn("Item", xNode);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            public struct CS_StorageItems
            {
                public string Display { get; set; }
                public XNode xNode { get; set; }
            }
            #region Properties
            private XNode _RootNode;
            /// <summary>
            /// For the instance properties this is a single Item element. Every property reads or
            /// writes its child as raw text.
            /// </summary>
            public XNode RootNode { get { return _RootNode; } set { _RootNode = value; } }
            public string name
            {
                get
                {
                    string return_name = ClassBuilders._docController.nodeValue("name", "", RootNode);
                    return return_name;
                }
                set
                {
                    ClassBuilders._docController.nodeUpdate("name", value, RootNode);
                }
            }
            public string DisplayName
            {
                get
                {
                    string return_DisplayName = ClassBuilders._docController.nodeValue("DisplayName", "", RootNode);
                    return return_DisplayName;
                }
                set
                {
                    ClassBuilders._docController.nodeUpdate("DisplayName", value, RootNode);
                }
            }
            public string stack
            {
                get
                {
                    string return_stack = ClassBuilders._docController.nodeValue("stack", "", RootNode);
                    return return_stack;
                }
                set
                {
                    ClassBuilders._docController.nodeUpdate("stack", value, RootNode);
                    ClassBuilders._docController.nodeUpdate("stack", value, RootNode);
                }
            }
            public string itemId
            {
                get
                {
                    string return_itemId = ClassBuilders._docController.nodeValue("itemId", "", RootNode);
                    return return_itemId;
                }
                set
                {
                    ClassBuilders._docController.nodeUpdate("itemId", value, RootNode);
                    ClassBuilders._docController.nodeUpdate("itemId", value, RootNode);
                }
            }
            public string quality
            {
                get
                {
                    string return_quality = ClassBuilders._docController.nodeValue("quality", "", RootNode);
                    return return_quality;
                }
                set
                {
                    ClassBuilders._docController.nodeUpdate("quality", value, RootNode);
                }
            }
            public string stackable
            {
                get
                {
                    string return_stackable = ClassBuilders._docController.nodeValue("stackable", "", RootNode);
                    return return_stackable;
                }
                set
                {
                    ClassBuilders._docController.nodeUpdate("stackable", value, RootNode);
                }
            }
        #endregion Properties
        #region Methods
        #endregion Methods
    }
}
