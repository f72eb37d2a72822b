using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Serialization;
using ClinicianAOPC.Properties;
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
			// ToDictionary throws if two files share an Id.
			var patientsById = GetPatientFiles().ToDictionary(file => file.Id);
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

				var remoteTimestamp = DateTimeOffset.Parse(info.LastUpdate, 
					CultureInfo.InvariantCulture);
				
				// DateTimeOffset compares instants, so 10:00+02:00 equals 08:00+00:00.
				return remoteTimestamp > localTimestamp;
			});

			return result.ToList();
		}

		/// <summary>
		/// Reads the server's patient list, patients.xml.
		/// </summary>
		public List<PatientInfo> GetPatients()
		{
			using (var client = new WebClient())
			using (var stream = client.OpenRead(ServerFile("patients.xml")))
				return (List<PatientInfo>)new XmlSerializer(typeof(List<PatientInfo>)).Deserialize(stream);
		}

		/// <summary>
		/// Saves the patient's two files from the server into the patient data folder, under the
		/// names Dexcom Studio reads. Both are fetched before either is written, so a failed
		/// download leaves the local files as they were.
		/// </summary>
		public void Download(string id)
		{
			var dataDirectory = DexcomLauncher.GetPatientDataFolder();
			Dictionary<string, byte[]> files;
			using (var client = new WebClient())
				files = new[] { id + ".Patient.Context.xml", id + ".Patient.AppData.xml" }
					.ToDictionary(name => name, name => client.DownloadData(ServerFile(name)));
			foreach (var file in files)
				File.WriteAllBytes(Path.Combine(dataDirectory.FullName, file.Key), file.Value);
			Log.Info("Downloaded patient " + id);
		}

		private static Uri ServerFile(string name)
		{
			return new Uri(new Uri(Settings.Default.ServerUrl), name);
		}

		protected List<PatientFile> GetPatientFiles()
		{
			return PatientFileService.GetPatientFileService().GetAllPatientFiles();
		}
	}
}
