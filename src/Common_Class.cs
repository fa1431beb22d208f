/*
 * Copies a save file into a Backup folder created beside it, together with a sibling file named
 * SaveGameInfo if one exists. Each copy gets the suffix .bak. plus a
 * day-month-year_hour-minute-second stamp. An empty name or a missing file does nothing.
 */
namespace Sage;
using System;
using System.IO;

public class Common_Class
{
	public void backupFile(string Backup_File_Name = "")
	{
		if (Backup_File_Name == "")
		{
		}
		else
		{
			// One stamp is taken up front so that both copies from a single call share the same
			// suffix.
			string constr_CurrentTmeStamp = DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss");
			FileInfo constr_fi;
			if (File.Exists(Backup_File_Name))
			{
				constr_fi = new FileInfo(Backup_File_Name);
			}
			else
			{
				return;
			}

			if (!Directory.Exists(Path.Combine(constr_fi.DirectoryName, "Backup")))
			{
				Directory.CreateDirectory(Path.Combine(constr_fi.DirectoryName, "Backup"));
			}

			if (File.Exists(constr_fi.FullName))
			{
				// Overwrite is enabled, so two backups made within the same second replace each
				// other rather than failing.
				File.Copy(constr_fi.FullName, Path.Combine(constr_fi.DirectoryName, "Backup", constr_fi.Name + ".bak." + constr_CurrentTmeStamp), true);
			}
			if (File.Exists(Path.Combine(constr_fi.DirectoryName, "SaveGameInfo")))
			{
				File.Copy(Path.Combine(constr_fi.DirectoryName, "SaveGameInfo"), Path.Combine(constr_fi.DirectoryName, "Backup", "SaveGameInfo.bak." + constr_CurrentTmeStamp), true);
			}

		}
	}

}
