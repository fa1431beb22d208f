/*
 * Wraps elements of the loaded save XML in editable objects: animalData for pets, horses, farm
 * animals and slimes, and farmerData for the main player and farmhands. Each instance holds only a
 * RootNode. Its property getters and setters run relative XPath paths against that node through
 * the shared docController, so edits change the in-memory XDocument and reach disk only when the
 * controller saves. The static list properties rebuild their lists from the current document on
 * every read, and the static set_all_ methods write one value to every matching node in a single
 * pass. Values travel as strings, and most setters do nothing when the target child element is
 * missing.
 */
using System.Collections.Generic;
using System.Linq;
using Sage.tabClasses;
using System.Xml.Linq;
using System;
using System.Xml.XPath;

namespace Sage
{
	public static class ExtensionMethodClass
	{
		
		/// <summary>
		/// Collections answer from Count without enumerating. Other sequences, such as XPath
		/// results, are enumerated up to their first item, so a query checked here runs again when
		/// it is iterated later.
		/// </summary>
		public static bool IsEmpty<T>(this System.Collections.Generic.IEnumerable<T> list)
		{
			if (list is ICollection<T>)
				return ((ICollection<T>)list).Count == 0;
			return !list.Any();
		}
	}

	namespace tabClasses
	{
		/// <summary>
		/// Editable view over one animal element. The same properties serve farm animals and
		/// NPC-based pets, horses and slimes, because values are looked up by child element name.
		/// </summary>
		public class animalData
		{
			#region Main Animal Data
			private static List<animalData> _animalList = new List<animalData>();

			public static List<animalData> animalList
			{
				get
				{
					// Clearing and refilling the shared static list means a list returned by an
					// earlier read is the same object and changes on the next read.
					_animalList.Clear();
					
					// Pets, dogs, cats and horses come first, then farm animals, then slimes.
					foreach (XNode animalnode in get_PetNodes())
					{
						_animalList.Add(new animalData()
						{
							RootNode = animalnode
						});
					}

					// Farm animals come from the Int64 dictionary layout when it has any entries,
					// and otherwise from the lowercase animals/item layout, so exactly one of the
					// two layouts is added.
					if(!get_AnimalNodesInt64().IsEmpty())
					{
						foreach (XNode animalnode in get_AnimalNodesInt64())
						{
							_animalList.Add(new animalData()
							{
								RootNode = animalnode
							});
						}
					}
					else
					{
						foreach (XNode animalnode in get_AnimalNodes())
						{
							_animalList.Add(new animalData()
							{
								RootNode = animalnode
							});
						}
					}

					foreach (XNode animalnode in get_SlimeNodes())
					{
						_animalList.Add(new animalData()
						{
							RootNode = animalnode
						});
					}

						return _animalList;
				}
			}
			#endregion

			private XNode _RootNode;
			/// <summary>
			/// The element that every instance property reads and writes through; it is assigned
			/// when the lists are built.
			/// </summary>
			public XNode RootNode 
			{
				get { return _RootNode; }
				set { _RootNode = value; }
			}
			public string name
			{
				get
				{
					// A missing element reads as an empty string. Setters write only when the
					// element already exists, because nodeUpdate never creates one.
					return ClassBuilders._docController.nodeValue("name", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("name", value, RootNode);
				}
			}

			public string age
			{
				get
				{
					return ClassBuilders._docController.nodeValue("age", "", RootNode);
				}
				set
				{
					// Writing age also writes the same value to daysOwned, so the two stay equal
					// after an edit.
					ClassBuilders._docController.nodeUpdate("age", value, RootNode);
					ClassBuilders._docController.nodeUpdate("daysOwned", value, RootNode);
				}
			}

			public string colors_R
			{
				get
				{
					// Each color channel is its own child element under color, and each property
					// reads or writes one channel as text.
					return ClassBuilders._docController.nodeValue("color/R", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("color/R", value, RootNode);
				}
			}

			public string colors_G
			{
				get
				{
					return ClassBuilders._docController.nodeValue("color/G", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("color/G", value, RootNode);
				}
			}

			public string colors_B
			{
				get
				{
					return ClassBuilders._docController.nodeValue("color/B", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("color/B", value, RootNode);
				}
			}

			public string colors_A
			{
				get
				{
					return ClassBuilders._docController.nodeValue("color/A", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("color/A", value, RootNode);
				}
			}



			/// <summary>
			/// Type comes from a type child element or, failing that, from a type attribute in any
			/// namespace. Assigning type changes nothing in the document.
			/// </summary>
			public string type
			{
				get
				{
					return GetAnimalType(RootNode);
				}
				set
				{
				}
			}

			public string friendshipTowardFarmer
			{
				get
				{
					// An absent element reads as -1 rather than an empty string, and the XML
					// itself is not changed by the read.
					return ClassBuilders._docController.nodeValue("friendshipTowardFarmer", "-1", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("friendshipTowardFarmer", value, RootNode);
				}
			}

			public string happiness
			{
				get
				{
					// Uses the same -1 default for animals that have no happiness element.
					return ClassBuilders._docController.nodeValue("happiness", "-1", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("happiness", value, RootNode);
				}
			}

			#region All Animals Section
			/// <summary>
			/// Covers farm animals, pets, dogs, cats, slimes and horses.
			/// </summary>
			public static void set_all_Age(string AgeValue)
			{
				// The union matches FarmAnimal elements anywhere, plus NPC elements whose type
				// attribute names one of the listed kinds. local-name() lets that attribute match
				// whatever namespace it is written in. Passing null makes nodesReturn search the
				// whole document.
				IEnumerable<XNode> niAnimals = ClassBuilders._docController.nodesReturn("//FarmAnimal|" +
						"//NPC[@*[local-name() = 'type']='Pet']|" +
						"//NPC[@*[local-name() = 'type']='Dog']|" +
						"//NPC[@*[local-name() = 'type']='Cat']|" +
						"//NPC[@*[local-name() = 'type']='GreenSlime']|" +
						"//NPC[@*[local-name() = 'type']='Horse']", null);

				foreach (XNode node in niAnimals)
				{
					// Nodes without an age or daysOwned child are skipped silently, because
					// nodeUpdate returns false instead of adding the element.
					ClassBuilders._docController.nodeUpdate("age", AgeValue, node);
					ClassBuilders._docController.nodeUpdate("daysOwned", AgeValue, node);
				}
			}

			/// <summary>
			/// Only farm animals, pets, dogs and cats. Slimes and horses keep their values.
			/// </summary>
			public static void set_all_FriendshipLevels(string friendshipPoints)
			{
				IEnumerable<XNode> niAnimals = ClassBuilders._docController.nodesReturn("//FarmAnimal|" +
						"//NPC[@*[local-name() = 'type']='Pet']|" +
						"//NPC[@*[local-name() = 'type']='Dog']|" +
						"//NPC[@*[local-name() = 'type']='Cat']", null);

				// Every matched node gets the same value, and no range check is made on
				// friendshipPoints.
				foreach (XNode node in niAnimals)
				{
					ClassBuilders._docController.nodeUpdate("friendshipTowardFarmer", friendshipPoints, node);
				}
			}

			public static void set_all_HappinessLevels(string happinessPoints)
			{
				// Only FarmAnimal elements are touched, so pets, horses and slimes keep their
				// happiness.
				IEnumerable<XNode> niAnimals = ClassBuilders._docController.nodesReturn("//FarmAnimal", null);

				foreach (XNode node in niAnimals)
				{
					ClassBuilders._docController.nodeUpdate("happiness", happinessPoints, node);
				}
			}
			#endregion



			#region Unneeded Stuff
			public static IEnumerable<XNode> get_AnimalNodesInt64()
			{
				// Absolute path into the Int64-keyed dictionary layout. When that layout is absent
				// the sequence is empty, which makes animalList fall back to get_AnimalNodes.
				IEnumerable<XNode> animals = ClassBuilders._docController.nodesReturn("//Animals/SerializableDictionaryOfInt64FarmAnimal/item/value/FarmAnimal", ClassBuilders._docController.xDoc);
				return animals;
			}

			/// <summary>
			/// Lowercase animals/item/value layout, used by animalList only when the Int64
			/// dictionary layout yields nothing.
			/// </summary>
			public static IEnumerable<XNode> get_AnimalNodes()
			{
				// animals/item[1]/value/FarmAnimal
				IEnumerable<XNode> animals = ClassBuilders._docController.nodesReturn("//animals/item/value/FarmAnimal", ClassBuilders._docController.xDoc);
				return animals;
			}

			/// <summary>
			/// Returns the first animals element anywhere in the document, or null when there is
			/// none.
			/// </summary>
			public static XNode get_AnimalRootNode()
			{
				return ClassBuilders._docController.nodeReturn("//animals", null);
			}

			public static IEnumerable<XNode> get_PetNodes()
			{
				// Horses are grouped with pets here, which is why animalList lists them before
				// farm animals.
				return ClassBuilders._docController.nodesReturn("//NPC[@*[local-name() = 'type']='Pet']|" +
					"//NPC[@*[local-name() = 'type']='Dog']|" +
					"//NPC[@*[local-name() = 'type']='Cat']|" +
					"//NPC[@*[local-name() = 'type']='Horse']", null);
			}

			public static IEnumerable<XNode> get_SlimeNodes()
			{
				// Slimes are matched by the GreenSlime type only.
				return ClassBuilders._docController.nodesReturn("//NPC[@*[local-name() = 'type']='GreenSlime']", null);
			}

			public static string GetAnimalType(XNode xn)
			{
				string sAnimalType = "";

				// A type child element wins over the attribute. An NPC with no such child gets the
				// empty default here and falls through to the attribute. The null check covers
				// nodeValue returning null on an XPath error.
				sAnimalType = ClassBuilders._docController.nodeValue("type", "", xn);
				if(sAnimalType == "" || sAnimalType == null)
					sAnimalType = ClassBuilders._docController.attributeValue("type", xn);
				return sAnimalType;
			}

			public static string GetAnimalBuildingType(XNode xn)
			{
				// A stored buildingTypeILiveIn is used as is; otherwise the building is inferred
				// from the animal type.
				string buildingTypeILiveIn = ClassBuilders._docController.nodeValue("buildingTypeILiveIn", "", xn);
				if (buildingTypeILiveIn == "" || buildingTypeILiveIn == null)
				{
					switch (animalData.GetAnimalType(xn))
					{
						case "Horse":
							buildingTypeILiveIn = "Stable";
							break;
						case "Cat":
							buildingTypeILiveIn = "FarmHouse";
							break;
						case "Dog":
							buildingTypeILiveIn = "FarmHouse";
							break;
						case "Pet":
							buildingTypeILiveIn = "FarmHouse";
							break;
						case "GreenSlime":
							buildingTypeILiveIn = "SlimeHutch";
							break;
						default:
							buildingTypeILiveIn = "Unknown";
							break;
					}
				}
				// Uppercasing gives stable results: a stored Barn reads as BARN, a horse with no
				// stored building reads as STABLE, and an unmatched type reads as UNKNOWN.
				return buildingTypeILiveIn.ToUpper();
			}
			#endregion

		}
		/// <summary>
		/// Editable view over one farmer element, either the main player or a farmhand, using the
		/// same per-node XPath pattern as animalData.
		/// </summary>
		public class farmerData
		{
			#region Main Farmer Data
			private static List<farmerData> _farmerList = new List<farmerData>();
			public static List<farmerData> farmerList
			{
				get
				{
					// Like animalList, every read clears and refills one shared static list.
					_farmerList.Clear();
					// The main player is always entry zero. These paths are relative to the
					// document, so they match only when the root element is SaveGame; without a
					// player element, entry zero holds a null RootNode.
					_farmerList.Add(new farmerData()
					{
						RootNode = ClassBuilders._docController.nodeReturn("SaveGame/player", null)
					});

					IEnumerable<XNode> _tmpNodes = ClassBuilders._docController.nodesReturn("SaveGame/farmhands/Farmer", null);
					// Farmhands are taken from SaveGame/farmhands/Farmer when any exist, and
					// otherwise from farmhand elements inside building interiors.
					if (_tmpNodes.IsEmpty())
					{
						_tmpNodes = ClassBuilders._docController.nodesReturn("SaveGame/locations/GameLocation/buildings/Building/indoors/farmhand", null);
					}

					foreach (XNode farmernode in _tmpNodes)
					{
						_farmerList.Add(new farmerData()
						{
							RootNode = farmernode
						});
					}
					return _farmerList;
				}
			}

			#endregion

			private XNode _RootNode;

			public XNode RootNode
			{
				get { return _RootNode; }
				set { _RootNode = value; }
			}
			public string name
			{
				get
				{
					return ClassBuilders._docController.nodeValue("name", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("name", value, RootNode);
				}
			}

			public string favoriteThing
			{
				get
				{
					return ClassBuilders._docController.nodeValue("favoriteThing", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("favoriteThing", value, RootNode);
				}
			}


			/// <summary>
			/// Counters such as money are stored as text, and no numeric check is made before
			/// writing.
			/// </summary>
			public string money
			{
				get
				{
					return ClassBuilders._docController.nodeValue("money", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("money", value, RootNode);
				}
			}

			public string clubCoins
			{
				get
				{
					return ClassBuilders._docController.nodeValue("clubCoins", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("clubCoins", value, RootNode);
				}
			}

			public string qiGems
			{
				get
				{
					return ClassBuilders._docController.nodeValue("qiGems", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("qiGems", value, RootNode);
				}
			}


			public string maxHealth
			{
				get
				{
					return ClassBuilders._docController.nodeValue("maxHealth", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("maxHealth", value, RootNode);
				}
			}

			public string maxStamina
			{
				get
				{
					return ClassBuilders._docController.nodeValue("maxStamina", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("maxStamina", value, RootNode);
				}
			}

			public string deepestMineLevel
			{
				get
				{
					return ClassBuilders._docController.nodeValue("deepestMineLevel", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("deepestMineLevel", value, RootNode);
				}
			}

			public string maxItems
			{
				get
				{
					return ClassBuilders._docController.nodeValue("maxItems", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("maxItems", value, RootNode);
				}
			}

			public string hasBusTicket
			{
				get
				{
					return ClassBuilders._docController.nodeValue("hasBusTicket", "", RootNode);
				}
				set
				{
					// Lowercasing means inputs such as True are written as true.
					ClassBuilders._docController.nodeUpdate("hasBusTicket", value.ToString().ToLower(), RootNode);
				}
			}

			/// <summary>
			/// Flag properties like this one have no element of their own. Reading reports whether
			/// mailReceived holds a string with this exact key, and setting adds or removes that
			/// entry.
			/// </summary>
			public string HasMagicInk
			{
				get
				{
					return HasMailNode("HasMagicInk");
				}
				set
				{
					// Any value other than true, ignoring case, removes the entry, so false and an
					// empty string both clear the flag.
					if (value.ToString().ToLower() == "true")
					{
						AddMailNode("HasMagicInk");
					}
					else
					{
						DeleteMailNode("HasMagicInk");
					}

				}
			}

			public string CanReadJunimoText
			{
				get
				{
					return HasMailNode("CanReadJunimoText");
				}
				set
				{
					if(value.ToString().ToLower()=="true")
					{
						AddMailNode("CanReadJunimoText");
					}
					else
					{
						DeleteMailNode("CanReadJunimoText");
					}

				}
			}

			public string HasClubCard
			{
				get
				{
					return HasMailNode("HasClubCard");
				}
				set
				{
					if (value.ToString().ToLower() == "true")
					{
						AddMailNode("HasClubCard");
					}
					else
					{
						DeleteMailNode("HasClubCard");
					}
				}
			}

			public string HasDarkTalisman
			{
				get
				{
					return HasMailNode("HasDarkTalisman");
				}
				set
				{
					if (value.ToString().ToLower() == "true")
					{
						AddMailNode("HasDarkTalisman");
					}
					else
					{
						DeleteMailNode("HasDarkTalisman");
					}
				}
			}

			public string HasDwarvishTranslationGuide
			{
				get
				{
					return HasMailNode("HasDwarvishTranslationGuide");
				}
				set
				{
					if (value.ToString().ToLower() == "true")
					{
						AddMailNode("HasDwarvishTranslationGuide");
					}
					else
					{
						DeleteMailNode("HasDwarvishTranslationGuide");
					}

				}
			}

			public string HasTownKey
			{
				get
				{
					return HasMailNode("HasTownKey");
				}
				set
				{
					if (value.ToString().ToLower() == "true")
					{
						AddMailNode("HasTownKey");
					}
					else
					{
						DeleteMailNode("HasTownKey");
					}

				}
			}

			public string HasMagnifyingGlass
			{
				get
				{
					return HasMailNode("HasMagnifyingGlass");
				}
				set
				{
					if (value.ToString().ToLower() == "true")
					{
						AddMailNode("HasMagnifyingGlass");
					}
					else
					{
						DeleteMailNode("HasMagnifyingGlass");
					}

				}
			}

			public string HasRustyKey
			{
				get
				{
					return HasMailNode("HasRustyKey");
				}
				set
				{
					if (value.ToString().ToLower() == "true")
					{
						AddMailNode("HasRustyKey");
					}
					else
					{
						DeleteMailNode("HasRustyKey");
					}

				}
			}

			public string HasSkullKey
			{
				get
				{
					return HasMailNode("HasSkullKey");
				}
				set
				{
					if (value.ToString().ToLower() == "true")
					{
						AddMailNode("HasSkullKey");
					}
					else
					{
						DeleteMailNode("HasSkullKey");
					}

				}
			}

			public string HasSpecialCharm
			{
				get
				{
					return HasMailNode("HasSpecialCharm");
				}
				set
				{
					if (value.ToString().ToLower() == "true")
					{
						AddMailNode("HasSpecialCharm");
					}
					else
					{
						DeleteMailNode("HasSpecialCharm");
					}

				}
			}

			/// <summary>
			/// Unlike the mail-based flags, this is an ordinary element, and the setter writes the
			/// lowercased text.
			/// </summary>
			public string stardewHero
			{
				get
				{
					return ClassBuilders._docController.nodeValue("stardewHero", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("stardewHero", value.ToString().ToLower(), RootNode);
				}
			}

			public string useSeparateWallets
			{
				get
				{
					return ClassBuilders._docController.nodeValue("useSeparateWallets", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("useSeparateWallets", value.ToString().ToLower(), RootNode);
				}
			}

			public string Gender
			{
				get
				{
					return ClassBuilders._docController.nodeValue("Gender", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("Gender", value, RootNode);
				}
			}

			/// <summary>
			/// experiencePoints holds int elements addressed by 1-based XPath position: 1 farming,
			/// 2 fishing, 3 foraging, 4 mining, 5 combat, 6 luck. That order differs from the order
			/// of these properties.
			/// </summary>
			public string FarmingEXP
			{
				get
				{
					return ClassBuilders._docController.nodeValue("experiencePoints/int[1]", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("experiencePoints/int[1]", value, RootNode);
				}
			}

			public string MiningEXP
			{
				get
				{
					return ClassBuilders._docController.nodeValue("experiencePoints/int[4]", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("experiencePoints/int[4]", value, RootNode);
				}
			}

			public string ForagingEXP
			{
				get
				{
					return ClassBuilders._docController.nodeValue("experiencePoints/int[3]", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("experiencePoints/int[3]", value, RootNode);
				}
			}

			public string FishingEXP
			{
				get
				{
					return ClassBuilders._docController.nodeValue("experiencePoints/int[2]", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("experiencePoints/int[2]", value, RootNode);
				}
			}

			public string CombatEXP
			{
				get
				{
					return ClassBuilders._docController.nodeValue("experiencePoints/int[5]", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("experiencePoints/int[5]", value, RootNode);
				}
			}

			public string LuckEXP
			{
				get
				{
					return ClassBuilders._docController.nodeValue("experiencePoints/int[6]", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("experiencePoints/int[6]", value, RootNode);
				}
			}

			/// <summary>
			/// Skill levels are separate elements from the experience list. Changing a level here
			/// does not update experiencePoints, and the reverse is also true.
			/// </summary>
			public string FarmingLevel
			{
				get
				{
					return ClassBuilders._docController.nodeValue("farmingLevel", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("farmingLevel", value, RootNode);

				}
			}

			public string MiningLevel
			{
				get
				{
					return ClassBuilders._docController.nodeValue("miningLevel", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("miningLevel", value, RootNode);


				}
			}

			public string ForagingLevel
			{
				get
				{
					return ClassBuilders._docController.nodeValue("foragingLevel", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("foragingLevel", value, RootNode);

				}
			}

			public string FishingLevel
			{
				get
				{
					return ClassBuilders._docController.nodeValue("fishingLevel", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("fishingLevel", value, RootNode);


				}
			}

			public string CombatLevel
			{
				get
				{
					return ClassBuilders._docController.nodeValue("combatLevel", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("combatLevel", value, RootNode);


				}
			}

			public string TrashCanLevel
			{
				get
				{
					return ClassBuilders._docController.nodeValue("trashCanLevel", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("trashCanLevel", value, RootNode);
				}
			}

			public string LuckLevel
			{
				get
				{
					return ClassBuilders._docController.nodeValue("luckLevel", "", RootNode);
				}
				set
				{
					ClassBuilders._docController.nodeUpdate("luckLevel", value, RootNode);
				}
			}

			public string houseUpgradeLevel
			{
				get
				{
					return ClassBuilders._docController.nodeValue("houseUpgradeLevel", "", RootNode);
				}
				set
				{
					// To construct a house, we need to remove 1 from "current", then 
					//		set the days until to 0 if current is -1 or 1 for any other number.
					decimal dCurrent = Convert.ToDecimal(value);
					// Writing 3 stores level 2 with daysUntilHouseUpgrade 1. Writing 0 gives -1,
					// which is clamped to level 0 with 0 days. A non-numeric value throws from
					// Convert.ToDecimal before anything is written.
					dCurrent = dCurrent - 1;
					if(dCurrent < 0)
					{
						dCurrent = 0;
						ClassBuilders._docController.nodeUpdate("daysUntilHouseUpgrade", "0", RootNode);
					}
					else
					{
						ClassBuilders._docController.nodeUpdate("daysUntilHouseUpgrade", "1", RootNode);
					}
					ClassBuilders._docController.nodeUpdate("houseUpgradeLevel", dCurrent.ToString(), RootNode);
				}
			}

			#region Stupid Mail Haver Logic
			public string HasMailNode(string mailKey)
			{

				// Builds a path such as mailReceived/string[. = 'HasRustyKey'] and uses the empty
				// default to detect that no such entry exists.
				return ClassBuilders._docController.nodeValue("mailReceived/string[. = '" + mailKey + "']", "", RootNode) != "" ? "true":"false" ;
			}

			private void DeleteMailNode(string mailKey)
			{
				// Removes only the first matching entry, and does nothing when the key is absent.
				ClassBuilders._docController.nodeDelete("mailReceived/string[. = '" + mailKey + "']", RootNode);
			}

			private void AddMailNode(string mailKey)
			{
				// Checking first keeps these setters from adding a key twice.
				if (HasMailNode(mailKey) == "true")
				{
					return;
				}

				// we need a child node to add
				XNode mailNode = ClassBuilders._docController.nodeCreate(nodeName: "string");
				((XElement)mailNode).Value = mailKey;

				// We need to find the parent node to add it
				XNode parentNode = ClassBuilders._docController.nodeReturn("mailReceived", RootNode);
				// If the farmer has no mailReceived element, the parent is null and nodeAdd
				// catches the resulting exception, so the entry is simply not added.
				ClassBuilders._docController.nodeAdd(mailNode, parentNode);
			}

			#endregion


			#region cookingIngredients

			/// <summary>
			/// The recipe, profession and fishing groups share one shape: a root lookup under
			/// RootNode, a child query, and helpers that append or detach nodes.
			/// </summary>
			public XNode get_CookingRootNode()
			{
				return ClassBuilders._docController.nodeReturn("cookingRecipes", RootNode);
			}

			public IEnumerable<XNode> get_CookingNodes()
			{
				// When cookingRecipes is missing, the null root makes nodesReturn search from the
				// document node instead of failing.
				return ClassBuilders._docController.nodesReturn("item", get_CookingRootNode());
			}

			public void add_Cooking(XNode node)
			{
				ClassBuilders._docController.nodeAdd(node, get_CookingRootNode());
			}

			public void remove_Cooking(XNode node)
			{
				// Removal detaches whatever node is passed, without checking that it sits under
				// cookingRecipes.
				ClassBuilders._docController.nodeDelete(node);
			}
			#endregion

			#region craftingRecipes

			public XNode get_CraftingRootNode()
			{
				return ClassBuilders._docController.nodeReturn("craftingRecipes", RootNode);
			}

			public IEnumerable<XNode> get_CraftingNodes()
			{
				return ClassBuilders._docController.nodesReturn("item", get_CraftingRootNode());
			}

			public void add_Crafting(XNode node)
			{
				ClassBuilders._docController.nodeAdd(node, get_CraftingRootNode());
			}

			public void remove_Crafting(XNode node)
			{
				ClassBuilders._docController.nodeDelete(node);
			}
			#endregion

			#region professions

			public XNode get_ProfessionsRootNode()
			{
				return ClassBuilders._docController.nodeReturn("professions", RootNode);
			}

			public IEnumerable<XNode> get_ProfessionsNodes()
			{
				// Professions are stored as int children rather than item entries.
				return ClassBuilders._docController.nodesReturn("int", get_ProfessionsRootNode());
			}

			public void add_Profession(XNode node)
			{
				ClassBuilders._docController.nodeAdd(node, get_ProfessionsRootNode());
			}

			public void remove_Profession(XNode node)
			{
				ClassBuilders._docController.nodeDelete(node);
			}
			#endregion

			#region relationships

			public XNode get_RelationshipRootNode()
			{
				return ClassBuilders._docController.nodeReturn("friendshipData", RootNode);
			}

			public IEnumerable<XNode> get_RelationshipNodes()
			{
				return ClassBuilders._docController.nodesReturn("item", get_RelationshipRootNode());
			}

			public void set_all_RelationshipLevels(string relationshipPoints)
			{
				IEnumerable<XNode> relationships = get_RelationshipNodes();

				// Every friendshipData item is expected to contain value/Friendship/Points. The
				// text is written directly on that element, bypassing nodeUpdate, so a missing
				// path throws instead of returning false.
				foreach (XNode node in relationships)
				{
					((XElement)ClassBuilders._docController.nodeReturn("value/Friendship/Points", node)).Value = relationshipPoints;

				}
			}
			#endregion

			#region knownRecipes & craftingRecipes & newPowersUnlocks
			public XNode get_UnlocksRootNode()
			{
				// Unlock data lives in mailReceived, the same list that the mail-based flag
				// properties edit.
				return ClassBuilders._docController.nodeReturn("mailReceived", RootNode);
			}

			#endregion

			#region fishingNodes
			public XNode get_FishingRootNode()
			{
				return ClassBuilders._docController.nodeReturn("fishCaught", RootNode);
			}

			public IEnumerable<XNode> get_FishingNodes()
			{
				// fishCaught entries are item children, as in the recipe lists.
				return ClassBuilders._docController.nodesReturn("item", get_FishingRootNode());
			}

			public IEnumerable<XNode> get_UnlocksNodes()
			{
				// Returns every mailReceived string, including the keys managed by the Has flag
				// properties.
				return ClassBuilders._docController.nodesReturn("string", get_UnlocksRootNode());
			}
			#endregion


		}
		 
	}
}
