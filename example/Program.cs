using System;
using System.Linq;
using Sage;
using Sage.tabClasses;

// Loads the save named on the command line and prints it. A second argument sets the farm name and
// saves the file, with a backup beside it.
if (args.Length < 1)
{
	Console.WriteLine("usage: dotnet run --project example -- <save file> [new farm name]");
	return 1;
}
ClassBuilders._docController.load_Document(args[0]);
if (ClassBuilders._docController.xDoc == null)
{
	Console.WriteLine("No save file at " + args[0]);
	return 1;
}

globalFarmData farm = globalFarmData.globalFarmDataObject;
Console.WriteLine("Farm: " + farm.farmName + ", " + farm.currentSeason + " " + farm.dayOfMonth + ", year " + farm.year);
foreach (farmerData farmer in farmerData.farmerList)
	Console.WriteLine("Farmer: " + farmer.name + ", money " + farmer.money);
foreach (animalData animal in animalData.animalList)
	Console.WriteLine("Animal: " + animal.name + " (" + animal.type + ")");
foreach (storageData.CS_StorageItems storage in storageData.storageList)
	Console.WriteLine("Storage: " + storage.Display + ", " + (storageData.itemsReturn(storage.xNode)?.Count() ?? 0) + " items");
foreach (mapData.CS_MapItems map in mapData.mapList)
	Console.WriteLine("Map: " + map.Display);

if (args.Length > 1)
{
	farm.farmName = args[1];
	string result = ClassBuilders._docController.saveDocument();
	Console.WriteLine(result == "" ? "Saved." : "Save failed: " + result);
}
return 0;
