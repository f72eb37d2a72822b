using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ComLib.Xml;
using log4net;
using MonitorCommon;
using MonitorCommon.Data;
using MonitorCommon.Dexcom;

namespace ClinicianAOPC
{
	internal class DataRetriever
	{
		private static readonly
			ILog Log = LogManager.GetLogger(typeof (DataRetriever));

		/// <summary>
		/// Keeps a patient only if it has a first name and a last-update time, and either has no
		/// local file or the remote update is newer than the local DateModified.
		/// </summary>
		public List<PatientInfo> Select(List<PatientInfo> patientInfos)
		{
			var patients = GetPatientFiles();

			// ToDictionary throws if two files share an Id.
			var patientsById = patients.ToDictionary(file => file.Id);
			var result = patientInfos.Where(info =>
			{
				if (string.IsNullOrWhiteSpace(info.FirstName)
				    || string.IsNullOrWhiteSpace(info.LastUpdate))
					return false; // in DEF not set first name

				if (!patientsById.ContainsKey(info.Id))
					return true; // in CR not exist patient

				var file = patientsById[info.Id];
				var xmlData = XmlUtils.LoadXMLFromFile(file.DataFile.FullName);
				// Reads DateModified from the first PatientAppData element. This throws if the
				// element is absent.
				var timestamp = ((System.Xml.XmlElement)xmlData.GetElementsByTagName("PatientAppData")[0]).GetAttribute("DateModified");
				var localTimestamp = DateTimeOffset.Parse(timestamp,
					CultureInfo.InvariantCulture);

				var cr = DateTimeOffset.Parse(info.LastUpdate, 
					CultureInfo.InvariantCulture);
				
				// DateTimeOffset compares instants, so 10:00+02:00 equals 08:00+00:00.
				return cr > localTimestamp;
			});

			return result.ToList();
		}

		protected List<PatientFile> GetPatientFiles()
		{
			var dataDirectory = DexcomLauncher.GetPatientDataFolder();
			// With no folder the list is empty, so Select treats every patient as missing locally.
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
			var patients = data
				.Select(e => new PatientFile
				{
					ContextFile    = e.context,
					DataFile       = e.dataFile,
					DataLastUpdate = e.dataFile.LastWriteTimeUtc,
					Id             = e.dataFile.Name.Split('.')[0]
				})
				.ToList();
			return patients;
		}
	}
}
