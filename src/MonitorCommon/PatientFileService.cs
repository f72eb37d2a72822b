/*
 * Builds the patient list from the studio's data folder. Each context file is paired with the data
 * file of the same name, and context files with no data file are skipped. A missing folder logs a
 * warning and gives an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using MonitorCommon.Data;
using MonitorCommon.Dexcom;

namespace MonitorCommon
{
	public class PatientFileService
	{
		private static readonly
			ILog Log = LogManager.GetLogger(typeof (PatientFileService));
		private static readonly PatientFileService Instance = new PatientFileService();

		public static PatientFileService GetPatientFileService()
		{
			return Instance;
		}

		public List<PatientFile> GetAllPatientFiles()
		{
			var dataDirectory = DexcomLauncher.GetPatientDataFolder();
			if (dataDirectory == null)
			{
				Log.Warn("Can't get dexcom data dir");
				return new List<PatientFile>();
			}

			var contextFiles = dataDirectory.EnumerateFiles("*.Patient.Context.xml");
			var data = contextFiles
				.Select(context => new
				{
					context,
					dataFile = new FileInfo(context.FullName.Replace("Context", "AppData"))
				})
				.Where(e => e.dataFile.Exists);
			// The id is the data file's name up to its first dot, so 55.Patient.AppData.xml gives
			// 55. DataLastUpdate is the file's write time in UTC.
			return data
				.Select(e => new PatientFile
				{
					ContextFile    = e.context,
					DataFile       = e.dataFile,
					DataLastUpdate = e.dataFile.LastWriteTimeUtc,
					Id             = e.dataFile.Name.Split('.')[0]
				})
				.ToList();
		}
	}
}
