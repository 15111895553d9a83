/*
 * Keeps two XML data files, the preferences and a media item cache, readable across format
 * versions. Each loader first validates the file against embedded XSD schemas, newest first, and
 * the index of the first match tells how old the file is. A match at index zero is deserialized
 * directly. Otherwise embedded XSLT transforms are applied one step at a time up to the newest
 * format; each step writes a temp file and swaps it in, keeping the old file as a backup.
 * XmlLoader supplies the embedded schema and transform streams to both classes, and both save
 * paths serialize straight over the same file name.
 */
using GerbilLib;
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GerbilMigrate
{
    public class PreferencesHelper
    {
        #region Private ~~~ Fileds ~~~

        /// <summary>
        /// These are relative names, so the data file and the temp file both resolve against the
        /// process's current working directory.
        /// </summary>
        private static readonly string DefaultFilename = "MediaGerbilPreferences.xml";
        private static readonly string TempFilename = "MediaGerbilPreferences.temp";

        /// <summary>
        /// Ordered newest first. The index of the first schema that validates drives the rest of
        /// LoadPreferences, and 0 means no migration is needed.
        /// </summary>
        private static readonly string[] Schemas = {
                                                    @"MediaGerbilPreferences-0.3.0.xsd",
                                                    @"MediaGerbilPreferences-0.2.0.xsd",
                                                    @"MediaGerbilPreferences-0.1.0.xsd"
                                                   };

        /// <summary>
        /// Transforms[i] turns a file in Schemas[i + 1] format into Schemas[i] format, so this
        /// array has one entry fewer than Schemas. LoadAndMigratePreferences walks it from a high
        /// index down to 0.
        /// </summary>
        private static readonly string[] Transforms = {
                                                        @"MediaGerbilPreferences-0.2.0-0.3.0.xslt",
                                                        @"MediaGerbilPreferences-0.1.0-0.2.0.xslt"
                                                      };

        /// <summary>
        /// Created once and reused by every validation. ValidatePreferences swaps in a new schema
        /// set on each call, so validations must not run at the same time.
        /// </summary>
        private static XmlReaderSettings schemaReaderSettings = null;
        private static XmlReaderSettings SchemaReaderSettings
        {
            get
            {
                if (schemaReaderSettings == null)
                {
                    schemaReaderSettings = new XmlReaderSettings();
                    schemaReaderSettings.ValidationType = ValidationType.Schema;
                    // Warnings also go to the handler, and because the handler throws, a warning
                    // fails validation just as an error does.
                    schemaReaderSettings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings;
                    schemaReaderSettings.ValidationEventHandler += new ValidationEventHandler(settings_ValidationEventHandler);
                }
                return schemaReaderSettings;
            }
        }

        #endregion

        /// <summary>
        /// Returns null when the file is missing, when migration fails, or when the migrated file
        /// does not pass the newest schema. A missing file means "use defaults", and callers must
        /// handle that null.
        /// </summary>
        public static Preferences LoadPreferences()
        {
            if (!File.Exists(DefaultFilename))
            {
                Logger.LogMessage("No Preferences found, using default settings.", LoggingLevel.Verbose);
                return null;
            }

            int currentSchema = 0;
            bool validated = false;
            // Tries the schemas newest first and stops at the first match. Example: a file
            // matching only the 0.2.0 schema fails index 0 and passes index 1, so currentSchema
            // ends at 1. If none match, the loop ends with currentSchema equal to Schemas.Length,
            // which is 3.
            while (!validated && currentSchema < Schemas.Length)
            {
                Logger.LogMessage(String.Format("Trying to validate Preferences against schema {0}!", Schemas[currentSchema]), LoggingLevel.Verbose);
                validated = ValidatePreferences(currentSchema);
                if (!validated)
                {
                    ++currentSchema;
                }
            }

            if (currentSchema == 0)
            {
                //No need to migrate, load as is.
                return LoadValidatedPreferences();
            }
            else
            {
                //Either we dont validate against latest, and one of the others, or we validate against none of them.
                Logger.LogMessage("Preferences will be upgraded to latest schema version before loading...", LoggingLevel.Verbose);
                return LoadAndMigratePreferences(currentSchema);
            }
        }

        /// <summary>
        /// Reads the whole file through a validating reader. Any reported problem throws from the
        /// handler, lands in the catch and becomes false, so the result is true only if the
        /// document reads to the end without a single warning or error.
        /// </summary>
        private static bool ValidatePreferences(int currentSchema)
        {
            bool retVal = true;

            XmlSchemaSet xmlSchemas = new XmlSchemaSet();
            // A null namespace lets the schema set take the target namespace from the schema
            // itself. The schema stream is looked up by resource name through XmlLoader.
            xmlSchemas.Add(null, new XmlTextReader(XmlLoader.GetEmbeddedXmlStream(Schemas[currentSchema])));
            SchemaReaderSettings.Schemas = xmlSchemas;

            XmlReader validatingReader = null;

            try
            {
                validatingReader = XmlReader.Create(DefaultFilename, SchemaReaderSettings);
                // Reading to the end is what drives validation; nothing is kept from the nodes.
                while (validatingReader.Read()) { }
                Logger.LogMessage(String.Format("Preferences successfully validated against schema {0}!", Schemas[currentSchema]), LoggingLevel.Verbose);
            }
            catch (Exception ex)
            {
                Logger.LogMessage(String.Format("Preferences Validation Error: {0}", ex.Message), LoggingLevel.Warn);
                retVal = false;
            }
            finally
            {
                // Closing in finally releases the file even after a failed validation, so it is
                // not left open for the next validation pass or for the moves during migration.
                if (validatingReader != null) validatingReader.Close();
            }
            return retVal;
        }

        /// <summary>
        /// Deserializes without validating, so callers run ValidatePreferences first. Only a
        /// missing file is caught, which yields null; other deserialization exceptions reach the
        /// caller.
        /// </summary>
        private static Preferences LoadValidatedPreferences()
        {
            XmlSerializer ser = new XmlSerializer(typeof(Preferences));
            // Unknown attributes, elements and nodes do not stop deserialization; the handlers
            // below only flag the partly built object.
            ser.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
            ser.UnknownElement += new XmlElementEventHandler(serializer_UnknownElement);
            ser.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);

            Preferences result = null;
            try
            {
                using (XmlReader xr = XmlReader.Create(DefaultFilename))
                {
                    result = (Preferences)ser.Deserialize(xr);
                }
                Logger.LogMessage("Preferences successfully loaded!", LoggingLevel.Verbose);
            }
            catch (FileNotFoundException ex)
            {
                Logger.LogMessage(String.Format("Loading of Preferences failed: {0}", ex.Message), LoggingLevel.Verbose);
            }
            return result;
        }

        private static void settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // Wrapping the validation message in an exception is how a failure leaves the read
            // loop in ValidatePreferences. The original exception is kept as the inner exception.
            throw new Exception(e.Message, e.Exception);
        }

        private static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            // Sets the flag on the object under construction, so the returned Preferences tells
            // callers that some input was skipped. When no object exists yet, there is nothing to
            // mark.
            if (e.ObjectBeingDeserialized != null)
            {
                ((Preferences)e.ObjectBeingDeserialized).DeserializedWithErrors = true;
            }
        }

        private static void serializer_UnknownElement(object sender, XmlElementEventArgs e)
        {
            if (e.ObjectBeingDeserialized != null)
            {
                ((Preferences)e.ObjectBeingDeserialized).DeserializedWithErrors = true;
            }
        }

        private static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            if (e.ObjectBeingDeserialized != null)
            {
                ((Preferences)e.ObjectBeingDeserialized).DeserializedWithErrors = true;
            }
        }

        /// <summary>
        /// Overwrites the preferences file in the current format, with no temp file or backup. The
        /// next LoadPreferences validates it against schema index 0.
        /// </summary>
        public static void SavePreferences(Preferences preferences)
        {
            XmlSerializer ser = new XmlSerializer(typeof(Preferences));

            TextWriter writer = new StreamWriter(DefaultFilename);
            ser.Serialize(writer, preferences);
            writer.Close();

            Logger.LogMessage(String.Format("Preferences successfully saved!"), LoggingLevel.Verbose);
        }

        /// <summary>
        /// Expects currentSchema to be the index of the matched schema. Example: index 2 (0.1.0)
        /// runs Transforms[1] and then Transforms[0], leaving backups named with .orig.1 and
        /// .orig.0. With 3, meaning no schema matched, the first lookup is Transforms[2], past the
        /// end of the array, and the catch returns null.
        /// </summary>
        private static Preferences LoadAndMigratePreferences(int currentSchema)
        {
            XmlReader xr;
            XslCompiledTransform xslt;
            XmlWriter xw;
            try
            {
                //From our initial configuration, we must go up the schemas and pass through the appropriate transforms
                while (currentSchema-- > 0)
                {
                    // The post-decrement in the loop test compares the old value, so inside the
                    // body currentSchema already names the transform into the next newer format.
                    xslt = new XslCompiledTransform();
                    xslt.Load(XmlReader.Create(XmlLoader.GetEmbeddedXmlStream(Transforms[currentSchema])));
                    Logger.LogMessage(String.Format("Updating preferences using transform {0}", Transforms[currentSchema]), LoggingLevel.Warn);
                    // The using blocks close both files before the moves below, because File.Move
                    // cannot move a file that is still open; they also close them if the transform throws.
                    using (xr = XmlReader.Create(DefaultFilename))
                    using (xw = XmlWriter.Create(TempFilename))
                    {
                        xslt.Transform(xr, xw);
                    }

                    // The current file is kept as a backup before the temp file takes its name.
                    // File.Move throws if a backup with the same name already exists; the catch
                    // then ends the migration, with the file left at whatever version it had
                    // reached.
                    File.Move(DefaultFilename, DefaultFilename + ".orig." + currentSchema);
                    File.Move(TempFilename, DefaultFilename);
                }
            }
            catch (Exception e)
            {
                Logger.LogMessage(String.Format("An error occurred during Preferences Update: {0}", e.Message), LoggingLevel.Warn);
                return null;
            }

            // After all steps, the file must pass the newest schema before it is loaded. Failing
            // here returns null, but the transformed file and the backups stay on disk.
            if (ValidatePreferences(0))
            {
                Preferences p = LoadValidatedPreferences();
                // Marks the result so callers can tell it came from an upgraded file.
                p.UpgradedSchemaVersion = true;
                return p;
            }
            else
            {
                return null;
            }
        }
    }

    internal class XmlLoader
    {
        /// <summary>
        /// Returns null when the resource is missing or cannot be parsed, since the empty catch
        /// swallows load errors.
        /// </summary>
        internal static XmlDocument GetEmbeddedXmlDocument(string resourceName)
        {
            XmlDocument document = null;
            try
            {
                using (Stream stream = GetEmbeddedXmlStream(resourceName))
                {
                    if (stream != null)
                    {
                        document = new XmlDocument();
                        document.Load(stream);
                    }
                }
            }
            catch { }
            return document;
        }

        internal static Stream GetEmbeddedXmlStream(string resourceName)
        {
            try
            {
                // Resource names are the default namespace prefix plus the file name.
                // GetManifestResourceStream returns null when no resource has that name, so
                // callers can receive null.
                return typeof(XmlLoader).Assembly.GetManifestResourceStream("GerbilMigrate." + resourceName);
            }
            catch { }
            return null;
        }
    }

    /// <summary>
    /// Runs the same validate, migrate and load sequence as PreferencesHelper on the media item
    /// list. Here unknown XML content is only logged, and more kinds of load failure are caught.
    /// </summary>
    public class MediaItemsCache
    {
        private static readonly string DefaultFilename = "MediaGerbilMediaItemsCache.xml";
        private static readonly string TempFilename = "MediaGerbilMediaItemsCache.temp";

        private static readonly string[] Schemas = {
                                                    @"MediaGerbilMediaItemsCache-0.3.0.xsd",
                                                    @"MediaGerbilMediaItemsCache-0.2.0.xsd",
                                                    @"MediaGerbilMediaItemsCache-0.1.0.xsd"
                                                   };

        private static readonly string[] Transforms = {
                                                        @"MediaGerbilMediaItemsCache-0.2.0-0.3.0.xslt",
                                                        @"MediaGerbilMediaItemsCache-0.1.0-0.2.0.xslt"
                                                      };

        /// <summary>
        /// Separate from PreferencesHelper's settings, but shared by all cache validations in the
        /// same way, with the schema set replaced on each call.
        /// </summary>
        private static XmlReaderSettings schemaReaderSettings = null;
        private static XmlReaderSettings SchemaReaderSettings
        {
            get
            {
                if (schemaReaderSettings == null)
                {
                    schemaReaderSettings = new XmlReaderSettings();
                    schemaReaderSettings.ValidationType = ValidationType.Schema;
                    schemaReaderSettings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings;
                    schemaReaderSettings.ValidationEventHandler += new ValidationEventHandler(settings_ValidationEventHandler);
                }
                return schemaReaderSettings;
            }
        }

        private static bool ValidateMediaItemsCache(int currentSchema)
        {
            bool retVal = true;

            XmlSchemaSet xmlSchemas = new XmlSchemaSet();
            xmlSchemas.Add(null, new XmlTextReader(XmlLoader.GetEmbeddedXmlStream(Schemas[currentSchema])));
            SchemaReaderSettings.Schemas = xmlSchemas;

            XmlReader validatingReader = null;

            try
            {
                validatingReader = XmlReader.Create(DefaultFilename, SchemaReaderSettings);
                while (validatingReader.Read()) { }
                Logger.LogMessage(String.Format("Media Items Cache successfully validated against schema {0}!", Schemas[currentSchema]), LoggingLevel.Verbose);
            }
            catch (Exception ex)
            {
                Logger.LogMessage(String.Format("Media Items Cache Validation Error: {0}", ex.Message), LoggingLevel.Warn);
                retVal = false;
            }
            finally
            {
                if (validatingReader != null) validatingReader.Close();
            }
            return retVal;
        }

        private static void settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            throw new Exception(e.Message, e.Exception);
        }

        /// <summary>
        /// Uses the same stepwise transform chain as the preferences, with the same index rules and
        /// backups. The result is the loaded list, or null if any step or the final validation
        /// fails.
        /// </summary>
        private static AsyncBindingList<MediaItem> LoadAndMigrateMediaItemsCache(int currentSchema)
        {
            try
            {
                //From our initial configuration, we must go up the schemas and pass through the appropriate transforms
                while (currentSchema-- > 0)
                {
                    XslCompiledTransform xslt = new XslCompiledTransform();
                    xslt.Load(XmlReader.Create(XmlLoader.GetEmbeddedXmlStream(Transforms[currentSchema])));
                    Logger.LogMessage(String.Format("Updating Media Items Cache using transform {0}", Transforms[currentSchema]), LoggingLevel.Warn);
                    using (XmlReader xr = XmlReader.Create(DefaultFilename))
                    using (XmlWriter xw = XmlWriter.Create(TempFilename))
                    {
                        xslt.Transform(xr, xw);
                    }

                    File.Move(DefaultFilename, DefaultFilename + ".orig." + currentSchema);
                    File.Move(TempFilename, DefaultFilename);
                }
            }
            catch (Exception e)
            {
                Logger.LogMessage(String.Format("An error occurred during Media Items Cache Update: {0}", e.Message), LoggingLevel.Warn);
                return null;
            }

            if (ValidateMediaItemsCache(0))
            {
                return LoadValidatedMediaItemsCache();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the whole list directly over the cache file, with no temp file or backup.
        /// </summary>
        public static void SaveMediaItems(AsyncBindingList<MediaItem> items)
        {
            XmlSerializer ser = new XmlSerializer(typeof(AsyncBindingList<MediaItem>));

            TextWriter writer = new StreamWriter(DefaultFilename);
            ser.Serialize(writer, items);
            writer.Close();

            Logger.LogMessage(String.Format("Media Items successfully saved!"), LoggingLevel.Verbose);
        }

        /// <summary>
        /// Returns null for a missing file, a failed migration or a cache that cannot be loaded, so
        /// callers must handle running without a cache.
        /// </summary>
        public static AsyncBindingList<MediaItem> LoadMediaItemsCache()
        {
            if (!File.Exists(DefaultFilename))
            {
                Logger.LogMessage("No Media Items Cache found.", LoggingLevel.Verbose);
                return null;
            }

            int currentSchema = 0;
            bool validated = false;
            while (!validated && currentSchema < Schemas.Length)
            {
                Logger.LogMessage(String.Format("Trying to validate Media Items Cache against schema {0}!", Schemas[currentSchema]), LoggingLevel.Verbose);
                validated = ValidateMediaItemsCache(currentSchema);
                if (!validated)
                {
                    ++currentSchema;
                }
            }

            if (currentSchema == 0)
            {
                //We validated against latest
                return LoadValidatedMediaItemsCache();
            }
            else
            {
                //Either we dont validate against latest, and one of the others, or we validate against none of them.
                Logger.LogMessage("Media Items Cache will be upgraded to latest schema version before loading...", LoggingLevel.Verbose);
                return LoadAndMigrateMediaItemsCache(currentSchema);
            }
        }

        /// <summary>
        /// Public, so it can also be called without the schema check. XmlSerializer reports
        /// malformed or mismatching content as an InvalidOperationException; that is caught here
        /// and yields null, as does a missing file.
        /// </summary>
        public static AsyncBindingList<MediaItem> LoadValidatedMediaItemsCache()
        {
            XmlSerializer ser = new XmlSerializer(typeof(AsyncBindingList<MediaItem>));
            ser.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
            ser.UnknownElement += new XmlElementEventHandler(serializer_UnknownElement);
            ser.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);

            AsyncBindingList<MediaItem> result = null;

            try
            {
                using (XmlReader xr = XmlReader.Create(DefaultFilename))
                {
                    result = (AsyncBindingList<MediaItem>)ser.Deserialize(xr);
                }
                // Reached only after a successful Deserialize, so result holds the restored list
                // here.
                Logger.LogMessage(String.Format("Media Items successfully loaded! {0} cached items restored.", result.Count), LoggingLevel.Verbose);
            }
            catch (FileNotFoundException)
            {
                Logger.LogMessage(String.Format("No Media Item cache found!"), LoggingLevel.Verbose);
            }
            catch (InvalidOperationException)
            {
                Logger.LogMessage(String.Format("There was a problem loading the Media Item cache, continuing without it!"), LoggingLevel.Verbose);
            }
            return result;
        }

        /// <summary>
        /// Unlike the preferences handlers, these only log and do not mark the items, so unknown
        /// content is dropped with nothing but the warning to show for it.
        /// </summary>
        private static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            Logger.LogMessage(String.Format("MediaItem: Unknown Node {0} detected during deserialization. Ignoring for now...", e.Name), LoggingLevel.Warn);
        }

        private static void serializer_UnknownElement(object sender, XmlElementEventArgs e)
        {
            Logger.LogMessage(String.Format("MediaItem: Unknown Element detected during deserialization. Ignoring for now..."), LoggingLevel.Warn);
        }

        private static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            Logger.LogMessage(String.Format("MediaItem: Unknown Attribute detected during deserialization. Ignoring for now..."), LoggingLevel.Warn);
        }
    }
}
