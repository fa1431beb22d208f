/*
 * Runs xUnit checks against a fixture save named Farm_1, plus its SaveGameInfo, that is copied
 * from the build output's saves folder. Each test first calls Load, which puts a fresh copy in a
 * new temp folder and loads it into the shared static docController. The test then reads or edits
 * the data through docController's XPath helpers or through the tab classes, such as
 * globalFarmData, farmerData, animalData, storageData, mapData, relationshipData and
 * buildingFunctions. The expected values below come from that fixture, so they only hold while the
 * fixture stays unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sage;
using Sage.miscClasses;
using Sage.tabClasses;
using Xunit;

// Every test loads its document into the one static docController, so none may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.Tests
{
	public class SageTests : IDisposable
	{
		/// <summary>
		/// Every test reaches the same static controller, so a loaded document and anything cached
		/// from it carry over between tests; each test therefore starts by calling Load.
		/// </summary>
		static docController doc => ClassBuilders._docController;

		/// <summary>
		/// Set by Load and removed by Dispose; xUnit makes a new instance for each test and
		/// disposes it afterwards, so every test gets its own folder.
		/// </summary>
		string tempDir;

		public void Dispose()
		{
			// Null when a test never called Load, so there is nothing to delete.
			if (tempDir != null)
				Directory.Delete(tempDir, true);
		}

		/// <summary>
		/// Copies the kept save and its SaveGameInfo into a new folder and loads the copy.
		/// </summary>
		string Load()
		{
			// Tests work on a copy, so saves, backups and FarmHand.xml are written to the temp
			// folder and the kept fixture stays unchanged.
			string dir = tempDir = Directory.CreateTempSubdirectory("sage").FullName;
			foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "saves")))
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			doc.load_Document(Path.Combine(dir, "Farm_1"));
			return dir;
		}

		/// <summary>
		/// Finds the Building whose interior has this name; nodeReturn gives null when nothing
		/// matches.
		/// </summary>
		static XNode Cabin(string name) => doc.nodeReturn("//Building[indoors/name='" + name + "']");

		// Open and save a save file.
		[Fact]
		public void SaveBacksUpTheSaveAndSaveGameInfoThenWrites()
		{
			// The fixture's farm name is Willow, so the backup check below shows the backup holds
			// the file as it was before the write.
			string dir = Load();
			globalFarmData.globalFarmDataObject.farmName = "Oak";
			// An empty string means the save worked; failures come back as a message instead.
			Assert.Equal("", doc.saveDocument());
			string backup = Path.Combine(dir, "Backup");
			Assert.Contains("<farmName>Willow</farmName>", File.ReadAllText(Directory.GetFiles(backup, "Farm_1.bak.*").Single()));
			Assert.Contains("<name>Ann</name>", File.ReadAllText(Directory.GetFiles(backup, "SaveGameInfo.bak.*").Single()));

			// This edit is only in memory, and reloading reads the file from disk: the saved farm
			// name Oak survives while year returns to the fixture's 2.
			doc.nodeUpdate("SaveGame/year", "9");
			doc.reloadDocument();
			Assert.Equal("Oak", globalFarmData.globalFarmDataObject.farmName);
			Assert.Equal("2", globalFarmData.globalFarmDataObject.year);

			// The NF variant writes the document without line breaks, which the check on the
			// written file expects.
			Assert.Equal("", doc.saveDocumentNF());
			Assert.DoesNotContain("\n", File.ReadAllText(Path.Combine(dir, "Farm_1")));
		}

		[Fact]
		public void MissingFileKeepsTheDocumentAndNoDocumentIsReported()
		{
			string dir = Load();
			// Kept so the test can check that a failed load leaves this same object in place.
			XDocument loaded = doc.xDoc;
			doc.load_Document(Path.Combine(dir, "missing"));
			Assert.Same(loaded, doc.xDoc);
			// The file path still moves to the missing file even though the document does not
			// change.
			Assert.Equal(Path.Combine(dir, "missing"), doc.xDoc_File);

			doc.xDoc = null;
			Assert.Equal("xDoc is null", doc.saveDocument());
			Assert.Equal("xDoc is null", doc.saveDocumentNF());
			// Backing up a file that does not exist must not create the Backup folder.
			ClassBuilders._Common_Class.backupFile(Path.Combine(dir, "missing"));
			Assert.False(Directory.Exists(Path.Combine(dir, "Backup")));
		}

		// Read and edit any element or attribute.
		[Fact]
		public void ReadsAndEditsElementsAndAttributes()
		{
			Load();
			XNode player = doc.nodeReturn("SaveGame/player");
			// The three-argument overload takes a path relative to the context node; the
			// two-argument form on the next call writes to the node itself.
			Assert.True(doc.nodeUpdate("money", "42", player));
			Assert.Equal("42", doc.nodeValue("SaveGame/player/money"));
			Assert.True(doc.nodeUpdate("Eve", doc.nodeReturn("name", player)));
			Assert.Equal("Eve", doc.nodeValue(doc.nodeReturn("name", player)));
			Assert.Equal(2, doc.nodesReturn("friendshipData/item", player).Count());

			XNode mail = doc.nodeReturn("mailReceived", player);
			// nodeAdd returns the child it appended, so the new element can be given its text in
			// the same expression.
			doc.nodeUpdate("HasTownKey", doc.nodeAdd(doc.nodeCreate("string"), mail));
			Assert.Equal("<string>HasRustyKey</string><string>HasTownKey</string>", doc.nodeInnerXml(mail));
			// Only the first matching child is removed, which leaves HasTownKey behind.
			doc.nodeDelete("string", mail);
			Assert.Equal("<string>HasTownKey</string>", doc.nodeInnerXml(mail));

			doc.nodeReplace(doc.nodeReadString("<caveChoice>2</caveChoice>"), doc.nodeReturn("caveChoice", player));
			// nodeReplace takes either a parsed node or raw XML text.
			doc.nodeReplace("<whichPetBreed>1</whichPetBreed>", doc.nodeReturn("whichPetBreed", player));
			Assert.Equal("2", doc.nodeValue("caveChoice", "", player));
			Assert.Equal("1", doc.nodeValue("whichPetBreed", "", player));

			XNode pet = doc.nodeReturn("//NPC[name='Rex']");
			Assert.Equal("Pet", doc.attributeValue("type", pet));
			Assert.Equal("Pet", doc.attributeValue(1, pet));
			Assert.Equal("Pet", doc.attributeValue("type", "", pet));
			XElement root = (XElement)doc.nodeReturn("SaveGame");
			Assert.Equal(root.GetNamespaceOfPrefix("xsi"), doc.xsiXNamespace());
			Assert.Equal(root.GetNamespaceOfPrefix("xsd"), doc.xsdXNamespace());
		}

		[Fact]
		public void MissingEmptyAndInvalidPathsGiveTheirOwnResults()
		{
			Load();
			XNode player = doc.nodeReturn("SaveGame/player");
			// Results differ by cause: a missing path gives the default, an existing empty element
			// gives an empty string, and a path that is not valid XPath gives null.
			Assert.Equal("none", doc.nodeValue("nothing", "none", player));
			Assert.Equal("", doc.nodeValue("name", "none", doc.nodeReadString("<farmer><name/></farmer>")));
			Assert.Null(doc.nodeValue("[", "none", player));
			Assert.False(doc.nodeUpdate("nothing", "1", player));
			Assert.False(doc.nodeUpdate("[", "1", player));
			// Writing a value straight to the document node is refused.
			Assert.False(doc.nodeUpdate("1", doc.xDoc));
			Assert.Null(doc.nodeReturn("[", player));
			Assert.Null(doc.nodesReturn("[", player));
			// A valid path with no matches gives an empty sequence, not null.
			Assert.Empty(doc.nodesReturn("nothing", player));

			XNode pet = doc.nodeReturn("//NPC[name='Rex']");
			Assert.Null(doc.attributeValue(-1, pet));
			Assert.Equal("", doc.attributeValue(0, pet));
			Assert.Equal("", doc.attributeValue(2, pet));
			Assert.Equal("", doc.attributeValue("kind", pet));
			// With the xsd namespace the lookup finds no type attribute and returns null instead
			// of an empty string.
			Assert.Null(doc.attributeValue("type", doc.xsdXNamespace().NamespaceName, pet));

			Assert.Null(doc.nodeCreate("a b"));
			Assert.Null(doc.nodeReadString("<a>"));
			// Text with two root elements cannot be read, so nothing is replaced and caveChoice
			// keeps its fixture value of 1.
			Assert.Null(doc.nodeReplace("<a/><b/>", doc.nodeReturn("caveChoice", player)));
			Assert.Equal("1", doc.nodeValue("caveChoice", "", player));
			Assert.Null(doc.nodeAdd(doc.nodeCreate("a"), null));
		}

		// Farm-wide settings.
		[Fact]
		public void ReadsAndEditsFarmWideSettings()
		{
			Load();
			globalFarmData farm = globalFarmData.globalFarmDataObject;
			// All values are strings read straight from the fixture's XML.
			Assert.Equal(new[] { "Willow", "summer", "12", "2", "30", "Bolt", "0", "10", "3", "7", "1" },
				new[] { farm.farmName, farm.currentSeason, farm.dayOfMonth, farm.year, farm.daysPlayed, farm.horseName, farm.whichPetBreed, farm.piecesOfHay, farm.goldenWalnuts, farm.whichFarm, farm.houseUpgradeLevel });
			Assert.Equal(new[] { "false", "true", "false", "false", "false", "false" },
				new[] { farm.isDebrisWeather, farm.isRaining, farm.isLightning, farm.isSnowing, farm.weddingToday, farm.shouldSpawnMonsters });
			Assert.Equal(globalFarmData.Seasons.summer, farm.CurrentSeason);

			farm.CurrentSeason = globalFarmData.Seasons.fall;
			// Some properties write outside the element their name suggests: daysPlayed goes to
			// player/stats/DaysPlayed and goldenWalnuts goes to goldenWalnutsFound.
			farm.daysPlayed = "40";
			farm.goldenWalnuts = "5";
			Assert.Equal("fall", farm.currentSeason);
			Assert.Equal("40", doc.nodeValue("SaveGame/player/stats/DaysPlayed"));
			Assert.Equal("5", doc.nodeValue("SaveGame/goldenWalnutsFound"));

			// Removes both the caveChoice element and event 65 from eventsSeen.
			farm.ForgetCaveChoice();
			Assert.Null(doc.nodeReturn("SaveGame/player/eventsSeen/int[.='65']"));
			Assert.Null(doc.nodeReturn("SaveGame/player/caveChoice"));
		}

		[Fact]
		public void WhichFarmAndSeasonMapUnknownValues()
		{
			Load();
			globalFarmData farm = globalFarmData.globalFarmDataObject;
			// A number is kept as it is for 3, but 7 is written as the name MeadowlandsFarm, and
			// 9, which is unknown, is written as an empty string.
			farm.whichFarm = "3";
			Assert.Equal("3", doc.nodeValue("SaveGame/whichFarm"));
			farm.whichFarm = "7";
			Assert.Equal("MeadowlandsFarm", doc.nodeValue("SaveGame/whichFarm"));
			farm.whichFarm = "9";
			Assert.Equal("", doc.nodeValue("SaveGame/whichFarm"));
			doc.nodeUpdate("SaveGame/whichFarm", "Hilltop");
			// Reading also maps values: a farm name it does not recognize comes back as an empty
			// string.
			Assert.Equal("", farm.whichFarm);

			farm.currentSeason = "monsoon";
			// A season text that matches no enum member is read as spring.
			Assert.Equal(globalFarmData.Seasons.spring, farm.CurrentSeason);
		}

		// Farmers.
		[Fact]
		public void ListsHostThenCabinFarmhandsAndEditsThem()
		{
			Load();
			// The host comes first, followed by the farmhands found in cabins, in the order those
			// cabins appear.
			Assert.Equal(new[] { "Ann", "Bob", "Cid" }, farmerData.farmerList.Select(f => f.name));
			farmerData host = farmerData.farmerList[0];
			Assert.Equal(new[] { "500", "10", "2", "100", "270", "5", "12", "false" },
				new[] { host.money, host.clubCoins, host.qiGems, host.maxHealth, host.maxStamina, host.deepestMineLevel, host.maxItems, host.hasBusTicket });
			Assert.Equal(new[] { "1", "2", "3", "4", "5", "0" },
				new[] { host.FarmingLevel, host.FishingLevel, host.ForagingLevel, host.MiningLevel, host.CombatLevel, host.LuckLevel });
			Assert.Equal(new[] { "10", "20", "30", "40", "50", "60" },
				new[] { host.FarmingEXP, host.FishingEXP, host.ForagingEXP, host.MiningEXP, host.CombatEXP, host.LuckEXP });
			// Boolean text is normalized, so True is stored as true.
			host.hasBusTicket = "True";
			Assert.Equal("true", host.hasBusTicket);
			farmerData.farmerList[1].money = "301";
			Assert.Equal("301", doc.nodeValue("//farmhand[name='Bob']/money"));

			Assert.Equal("true", host.HasRustyKey);
			Assert.Equal("false", host.HasMagicInk);
			// Setting the flag to true twice leaves a single entry, and setting HasRustyKey to
			// false removes its entry, so only HasMagicInk remains.
			host.HasMagicInk = "True";
			host.HasMagicInk = "true";
			host.HasRustyKey = "false";
			Assert.Equal(new[] { "HasMagicInk" }, host.get_UnlocksNodes().Select(n => ((XElement)n).Value));

			host.add_Cooking(doc.nodeReadString("<item><key><string>Salad</string></key></item>"));
			Assert.Equal(2, host.get_CookingNodes().Count());
			host.remove_Crafting(host.get_CraftingNodes().Single());
			Assert.Empty(host.get_CraftingNodes());
			host.add_Profession(doc.nodeReadString("<int>5</int>"));
			Assert.Equal(new[] { "1", "5" }, host.get_ProfessionsNodes().Select(n => ((XElement)n).Value));
			Assert.Single(host.get_FishingNodes());

			// Sets the Friendship Points of every relationship node of this farmer.
			host.set_all_RelationshipLevels("1000");
			Assert.All(host.get_RelationshipNodes(), n => Assert.Equal("1000", doc.nodeValue("value/Friendship/Points", "", n)));
		}

		[Fact]
		public void FarmhandsListWinsOverCabinsAndHouseUpgradeDefersOneStep()
		{
			Load();
			// Once a top-level farmhands list exists, farmerList reads from it instead of the
			// cabins, so Bob and Cid no longer appear.
			doc.nodeAdd(doc.nodeReadString("<farmhands><Farmer><name>Dee</name></Farmer></farmhands>"), doc.nodeReturn("SaveGame"));
			Assert.Equal(new[] { "Ann", "Dee" }, farmerData.farmerList.Select(f => f.name));

			farmerData host = farmerData.farmerList[0];
			// Raising the level stores one step less and sets daysUntilHouseUpgrade to 1, so 3
			// becomes 2 with one day left; lowering it to 0 is written at once, with 0 days.
			host.houseUpgradeLevel = "3";
			Assert.Equal(new[] { "2", "1" }, new[] { host.houseUpgradeLevel, doc.nodeValue("daysUntilHouseUpgrade", "", host.RootNode) });
			host.houseUpgradeLevel = "0";
			Assert.Equal(new[] { "0", "0" }, new[] { host.houseUpgradeLevel, doc.nodeValue("daysUntilHouseUpgrade", "", host.RootNode) });
		}

		// Animals.
		[Fact]
		public void ListsAnimalsAndSetsAllOfThem()
		{
			Load();
			var animals = animalData.animalList;
			Assert.Equal(new[] { "Rex", "Bolt", "Daisy", "Goo" }, animals.Select(a => a.name));
			Assert.Equal(new[] { "Pet", "Horse", "White Cow", "GreenSlime" }, animals.Select(a => a.type));
			// GetAnimalBuildingType reports where each animal lives: the pet in the farmhouse, the
			// horse in the stable, the cow in the barn, the slime in the hutch.
			Assert.Equal(new[] { "FARMHOUSE", "STABLE", "BARN", "SLIMEHUTCH" }, animals.Select(a => animalData.GetAnimalBuildingType(a.RootNode)));
			animalData slime = animals[3];
			Assert.Equal(new[] { "0", "255", "0", "255", "-1", "-1" }, new[] { slime.colors_R, slime.colors_G, slime.colors_B, slime.colors_A, slime.friendshipTowardFarmer, slime.happiness });
			animals[2].age = "11";
			Assert.Equal("11", doc.nodeValue("daysOwned", "", animals[2].RootNode));

			animalData.set_all_Age("7");
			animalData.set_all_FriendshipLevels("999");
			animalData.set_all_HappinessLevels("255");
			Assert.All(animals, a => Assert.Equal("7", a.age));
			// Only Rex and Daisy change to 999: the horse keeps 0 and the slime keeps -1.
			Assert.Equal(new[] { "999", "0", "999", "-1" }, animals.Select(a => a.friendshipTowardFarmer));
			Assert.Equal("255", animals[2].happiness);
		}

		[Fact]
		public void OlderLayoutOnlyWithoutInt64AndTypeFallbacks()
		{
			Load();
			XNode farm = doc.nodeReturn("//GameLocation[name='Farm']");
			// An animals list stored under the Farm location is ignored while any Animals element
			// exists in the document.
			doc.nodeAdd(doc.nodeReadString("<animals><item><value><FarmAnimal type='Duck'><name>Old</name></FarmAnimal></value></item></animals>"), farm);
			Assert.DoesNotContain("Old", animalData.animalList.Select(a => a.name));
			// After every Animals element is deleted, the list reads the older layout and takes
			// the type from the FarmAnimal's type attribute.
			doc.nodeDelete("//Animals");
			animalData old = animalData.animalList.Single(a => a.name == "Old");
			Assert.Equal("Duck", old.type);
			Assert.Equal("UNKNOWN", animalData.GetAnimalBuildingType(old.RootNode));
			// A FarmAnimal element with no type gives an empty string.
			Assert.Equal("", animalData.GetAnimalType(doc.nodeCreate("FarmAnimal")));
		}

		// Storage.
		[Fact]
		public void ListsContainersWithLabelsAndEditsAnItem()
		{
			Load();
			var storage = storageData.storageList;
			// A backpack or fridge label carries its owner's name; Chest - Seeds is the only
			// container with two items.
			Assert.Equal(new[] { "BackPack - Ann", "BackPack - Bob", "Fridge - Ann", "Fridge - Bob", "Chest - Seeds", "Workbench", "JunimoHut", "Junimo Chest Content" }, storage.Select(s => s.Display));
			Assert.Equal(new[] { 1, 1, 1, 1, 2, 1, 1, 1 }, storage.Select(s => storageData.itemsReturn(s.xNode).Count()));

			// Any item node can be wrapped by setting RootNode; the properties then read from and
			// write to that node.
			storageData item = new storageData { RootNode = storageData.itemsReturn(storage[0].xNode).First() };
			Assert.Equal(new[] { "Parsnip", "Parsnip", "5", "24", "0", "true" }, new[] { item.name, item.DisplayName, item.stack, item.itemId, item.quality, item.stackable });
			item.stack = "9";
			item.quality = "2";
			Assert.Equal("9", doc.nodeValue("SaveGame/player/items/Item/stack"));
			Assert.Equal("2", doc.nodeValue("SaveGame/player/items/Item/quality"));
		}

		[Fact]
		public void LabelsFromFarmhandsListAndChestNames()
		{
			Load();
			doc.nodeAdd(doc.nodeReadString("<farmhands><Farmer><name>Dee</name><items/></Farmer></farmhands>"), doc.nodeReturn("SaveGame"));
			XNode chest = doc.nodeReturn("//Object[DisplayName='Chest']");
			doc.nodeUpdate("DisplayName", "Big Chest", chest);
			doc.nodeAdd(doc.nodeReadString("<item><key><string>Pathoschild.ChestsAnywhere/Name</string></key><value><string>Tools</string></value></item>"), doc.nodeReturn("modData", chest));
			var labels = storageData.storageList.Select(s => s.Display).ToList();
			Assert.Contains("BackPack - Dee", labels);
			// The chest label is built from its DisplayName, then Seeds, then the Chests Anywhere
			// name stored in modData.
			Assert.Contains("Chest - Big Chest - Seeds - Tools", labels);
			// With no container node there is no item list, only null.
			Assert.Null(storageData.itemsReturn(null));
		}

		// Maps.
		[Fact]
		public void ListsLocationsAndInteriorsSortedByName()
		{
			Load();
			var maps = mapData.mapList;
			// Locations and building interiors share one list, sorted by name.
			Assert.Equal(new[] { "Barn", "Cabin", "Cabin2", "Coop", "Farm", "FarmHouse", "Shed", "SlimeHutch" }, maps.Select(m => m.Display));
			// maps[4] is Farm in that sorted order, and it holds two NPCs.
			Assert.Equal(2, mapData.nodesReturn("characters/NPC", maps[4].xNode).Count());
			Assert.Null(mapData.nodesReturn("characters/NPC", null));
		}

		// Relationships.
		[Fact]
		public void ReadsAndSetsFriendshipPoints()
		{
			Load();
			XNode player = doc.nodeReturn("SaveGame/player");
			// Wraps the first friendshipData item, which is Abigail in the fixture.
			relationshipData abigail = new relationshipData { RootNode = doc.nodeReturn("friendshipData/item", player) };
			Assert.Equal("Abigail", abigail.name);
			Assert.Equal("250", abigail.relationshipLevel);
			abigail.relationshipLevel = "300";
			Assert.Equal("300", doc.nodeValue("friendshipData/item/value/Friendship/Points", "", player));

			// Any wrapper whose RootNode is the player can set every friendship at once; the two
			// Points values prove it.
			new relationshipData { RootNode = player }.set_all_RelationshipLevels("500");
			Assert.Equal(new[] { "500", "500" }, doc.nodesReturn("friendshipData/item/value/Friendship/Points", player).Select(n => ((XElement)n).Value));
		}

		// Building upgrades.
		[Fact]
		public void ConvertsBuildings()
		{
			Load();
			XNode shed = doc.nodeReturn("//Building[buildingType='Shed']");
			XNode barn = doc.nodeReturn("//Building[buildingType='Barn']");
			XNode coop = doc.nodeReturn("//Building[buildingType='Coop']");
			buildingFunctions.convertShed(buildingFunctions.ShedLevels.BigShed, shed);
			buildingFunctions.convertBarn(buildingFunctions.BarnLevels.DeluxeBarn, barn);
			buildingFunctions.convertCoop(buildingFunctions.CoopLevels.BigCoop, coop);
			Assert.Equal(new[] { "Big Shed", "Big Shed", "1" }, new[] { "buildingType", "indoors/name", "indoors/upgradeLevel/int" }.Select(p => doc.nodeValue(p, "", shed)));
			// Upgrading a barn also moves its animal door and raises maxOccupants, and it clears
			// any construction or upgrade still in progress.
			Assert.Equal(new[] { "Deluxe Barn", "Deluxe Barn", "4", "3", "12", "0", "0" }, new[] { "buildingType", "indoors/name", "animalDoor/X", "animalDoor/Y", "maxOccupants", "daysUntilUpgrade", "daysOfConstructionLeft" }.Select(p => doc.nodeValue(p, "", barn)));
			Assert.Equal(new[] { "Big Coop", "Big Coop", "8" }, new[] { "buildingType", "indoors/name", "maxOccupants" }.Select(p => doc.nodeValue(p, "", coop)));

			buildingFunctions.convertCabin(buildingFunctions.CabinLevels.Cellar, Cabin("Cabin"));
			// The cellar level is stored as 3 on the cabin's farmhand, with no upgrade days left.
			buildingFunctions.convertCabinType(buildingFunctions.CabinTypes.Stone_Cabin, Cabin("Cabin"));
			Assert.Equal(new[] { "3", "0", "Stone Cabin" }, new[] { "indoors/farmhand/houseUpgradeLevel", "indoors/farmhand/daysUntilHouseUpgrade", "skinId/string" }.Select(p => doc.nodeValue(p, "", Cabin("Cabin"))));
			// A value outside the defined cabin types writes an empty skin, so the element exists
			// and the default x is not returned.
			buildingFunctions.convertCabinType((buildingFunctions.CabinTypes)5, Cabin("Cabin"));
			Assert.Equal("", doc.nodeValue("skinId/string", "x", Cabin("Cabin")));
		}

		[Fact]
		public void FarmHouseRaisesOneStepShortButLowersAtOnce()
		{
			Load();
			globalFarmData farm = globalFarmData.globalFarmDataObject;
			// As with the farmer property, raising to 3 stores 2 with one day left, while lowering
			// to 1 sets it at once.
			buildingFunctions.convertFarmHouse("3", farm.RootNode);
			Assert.Equal(new[] { "2", "1" }, new[] { farm.houseUpgradeLevel, doc.nodeValue("SaveGame/player/daysUntilHouseUpgrade") });
			farm.houseUpgradeLevel = "1";
			Assert.Equal(new[] { "1", "0" }, new[] { farm.houseUpgradeLevel, doc.nodeValue("SaveGame/player/daysUntilHouseUpgrade") });
		}

		// Cabin farmhands.
		[Fact]
		public void DeletesExportsAndImportsCabinFarmhands()
		{
			string dir = Load();
			// After the delete, the cabin no longer points to farmhand 222.
			buildingFunctions.Delete_Cabin_FarmHand(Cabin("Cabin2"));
			Assert.NotEqual("222", doc.nodeValue("indoors/farmhandReference", "", Cabin("Cabin2")));

			// The export lands in the save's folder as FarmHand.xml, which Import then reads.
			buildingFunctions.Export_Cabin_FarmHand(Cabin("Cabin"));
			Assert.True(File.Exists(Path.Combine(dir, "FarmHand.xml")));
			buildingFunctions.Import_Cabin_FarmHand(Cabin("Cabin2"));
			// The imported copy of Bob shows up as the third farmer, behind Ann and the original
			// Bob.
			farmerData second = farmerData.farmerList[2];
			Assert.Equal(new[] { "Bob", "300" }, new[] { second.name, second.money });
		}

		[Fact]
		public void ImportWithoutAFileLeavesTheCabin()
		{
			Load();
			// No FarmHand.xml exists in the new temp folder, so the cabin and the farmer list stay
			// the same.
			buildingFunctions.Import_Cabin_FarmHand(Cabin("Cabin2"));
			Assert.Equal(new[] { "Ann", "Bob", "Cid" }, farmerData.farmerList.Select(f => f.name));
		}
	}
}
