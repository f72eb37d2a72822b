using System;
using System.IO;

namespace MonitorCommon.Data
{
	/// <summary>
	/// A patient's pair of files in Dexcom Studio's data folder.
	/// </summary>
	public class PatientFile
	{
		public string   Id             { get; set; }
		public FileInfo ContextFile    { get; set; }
		public FileInfo DataFile       { get; set; }
		public DateTime DataLastUpdate { get; set; }
	}
}
