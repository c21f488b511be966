using System;
using System.IO;
using System.Collections.Generic;

using SensoWin.DataClasses;
using IOPath = System.IO.Path;

namespace SensoWin.Utilities
{
    public static class TemporaryFileHelper
    {
        /// <summary>
        /// gibt einen noch nicht fuer temporaere Dateien genutzten Dateinamen zurueck
        /// </summary>
        /// <param name="ext">Endung der Datei</param>
        /// <returns>Dateiname</returns>
        public static string CreateTemporaryFileName(string ext)
        {
            string[] files = ListAllTemporaryFiles();
            DateTime now = DateTime.Now;
            // Date parts are joined without padding, so different times can give the same base
            // name; the numbered suffix keeps the result free.
            string baseFilename = BasicSettings.getInstance().measureDefaultDir + @"tmp\" + "temp_" + now.Day.ToString() + now.Month.ToString() + now.Year.ToString()
                + now.Hour.ToString() + now.Minute.ToString() + now.Second.ToString();
            string filename;

            int count = 0;

            bool isFreeFilename;
            do
            {
                count++;
                filename = baseFilename + "_" + count.ToString() + ext;
                isFreeFilename = true;
                foreach (string file in files)
                {
                    // Compares full paths, so the name built here must use the same directory
                    // spelling that ListAllTemporaryFiles returns.
                    if (filename == file)
                    {
                        isFreeFilename = false;
                        break;
                    }//if
                }//foreach
            } while (!isFreeFilename);

            return filename;
        }//CreateTemporaryFileName()


        /// <summary>
        /// liefert eine Liste aller temporaeren Dateien
        /// </summary>
        /// <returns>Liste der Dateien</returns>
        public static string[] ListAllTemporaryFiles()
        {
            List<string> filenames = new List<string>();

            //Wir listen sowohl PROSAFETY-Service-Master Dateien, als auch Smart Service Master-Dateien
            try
            {
                // The pattern includes the tmp subfolder, so only that folder is listed; a missing
                // folder gives an empty list.
                filenames.AddRange(Directory.GetFiles(BasicSettings.getInstance().measureDefaultDir, @"tmp\" + "temp_*.sc*o"));
            }
            catch (Exception)
            {
            }//try-catch

            return filenames.ToArray();
        }//ListAllTemporaryFiles()


        /// <summary>
        /// speichert eine temporaere Datei
        /// </summary>
        /// <param name="path">Pfad</param>
        /// <param name="measurementList">Messung</param>
        public static void SaveTemporaryFile(string path, MeasurementList measurementList)
        {
			// The checksum is cleared before saving so any earlier value does not enter the new
			// one.
			measurementList.cs = 0;
			lock (measurementList)
			{
				try
				{
					//Es laeuft unterschiedliche Programmlogik fuer SMC2 und fuer PFSM basierte Projekte.
					//Darum wird eine separate Datei im jeweils eigenen Format erstellt.
					if (measurementList.measurements[0].SMType == Measurement.ServiceMasterType.SMC ||
						measurementList.measurements[0].SMType == Measurement.ServiceMasterType.SMCompact)
					{
						CborHelper cHelp = new CborHelper();
						cHelp.saveMeasurementToFile(measurementList, path, false, true);
					}
					else
					{
						// The file is closed after saving and any read-only attribute is cleared
						// first.
						SerializationHelper.SerializeObject(measurementList, path, true, true);
					}
				}
				catch (Exception)
				{
				}
			}
        }//SaveTemporaryFile()


        /// <summary>
        /// loescht alle temporaeren Dateien
        /// </summary>
        public static void DeleteAllTemporaryFiles()
        {
			foreach (string file in ListAllTemporaryFiles())
			{
				DeleteTemporaryFile(file);
			}//foreach
        }//DeleteAllTemporaryFiles()


        /// <summary>
        /// loescht eine temporaere Datei und ihren Anhang
        /// </summary>
        /// <param name="path">Pfad</param>
        public static void DeleteTemporaryFile(string path)
        {
            try
            {
                string filename = IOPath.GetFileNameWithoutExtension(path);
                // Deletes every file in the folder whose name starts with this file's base name,
                // including attachments and any other file sharing that prefix.
                foreach (string rmFile in Directory.GetFiles(IOPath.GetDirectoryName(path), filename + "*"))
                {
                    DeleteFile(rmFile);
                }//foreach
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }//try-catch
        }//DeleteTemporaryFile()


        /// <summary>
        /// loescht eine temporaere Datei
        /// </summary>
        /// <param name="path">Pfad</param>
        private static void DeleteFile(string path)
        {
            try
            {
                FileInfo fInfo = new FileInfo(path);
                // The read-only attribute must be cleared first, or File.Delete fails on files
                // left read-only after saving.
                fInfo.Attributes = FileAttributes.Normal;
                File.Delete(path);
            }
            catch (Exception e)
            {
                Seldelio.Comm.intern.SimpleLogger.log.WriteLine("Cannot delete the file from path " + path, e);
            }//try-catch
        }//DeleteFile()
    }
}
