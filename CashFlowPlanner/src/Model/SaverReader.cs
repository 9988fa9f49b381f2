/*
 * Stores a CashFlowPlan with BinaryFormatter in files or memory streams and reads it back through
 * a custom SerializationBinder. Save and Read keep FileName, Modified and the last open or save
 * time up to date. The copy and memory variants write the current file name, and for memory the
 * modified flag, into the plan before serializing so the read side can restore them, and every
 * read ends with AwakeAfterRead. The binder maps stored type names onto the current assembly and
 * rejects any type outside a fixed set of plan types, collections and system values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace CashFlowPlanner.Model
{
    public static class SaverReader
    {

        // save the plan to a file, optionally adding a .backup file for what was saved before this save
        public static void Save(CashFlowPlan i_plan, bool makeBackup, string i_fileName = "")
        {
            if (i_fileName != "")
                i_plan.FileName = i_fileName;

            // The previous file is copied to a .backup file before it is overwritten, replacing
            // any older backup.
            if (makeBackup)
                makeBackupCopy(i_plan.FileName);
            saveImpl(i_plan, i_plan.FileName);
            // The plan is marked unmodified only after serializing succeeds; an exception leaves
            // the flag set.
            i_plan.Modified = false;
            i_plan.RefreshLastOpenOrSaveTime();
        }

        public static void SaveCopy(CashFlowPlan i_plan, string copyFilePath)
        {
            // Stored in the plan so ReadCopy can restore the real file name; this plan's FileName
            // stays as it is.
            i_plan.OriginalFileName = i_plan.FileName;
            saveImpl(i_plan, copyFilePath);
        }

        private static void saveImpl(CashFlowPlan i_plan, string fileName)
        {
            // FileMode.Create truncates an existing file, and FileShare.None blocks other access
            // while writing.
            using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                binFormat.Serialize(stream, i_plan);
            }
        }

        public static MemoryStream SaveToMemory(CashFlowPlan i_plan)
        {
            i_plan.OriginalFileName = i_plan.FileName;
            i_plan.OriginalModified = i_plan.Modified;

            MemoryStream stream = new MemoryStream();
            // The stream is left at its end; ReadFromMemory seeks back to 0 before reading.
            binFormat.Serialize(stream, i_plan);
            return stream;
        }

        public static readonly string AppDocExtension = ".cyridor";
        public static readonly string BackupExtension = ".backup";


        // read a plan from a file
        public static CashFlowPlan Read(string i_fileName)
        {
            CashFlowPlan plan = readImpl(i_fileName);
            plan.FileName = i_fileName;
            plan.Modified = false;
            plan.RefreshLastOpenOrSaveTime();
            plan.AwakeAfterRead();
            return plan;
        }

        public static CashFlowPlan ReadCopy(string i_fileName)
        {
            CashFlowPlan plan = readImpl(i_fileName);
            // A plan read from a copy takes the name it had when copied and is marked modified,
            // since its contents did not come from that file.
            plan.FileName = plan.OriginalFileName;
            plan.Modified = true;
            plan.RefreshLastOpenOrSaveTime();
            plan.AwakeAfterRead();
            return plan;
        }

        private static CashFlowPlan readImpl(string i_fileName)
        {
            CashFlowPlan plan;
            using (Stream readStream = File.OpenRead(i_fileName))
            {
                // Reset so the assembly name found in a previous file is not applied to this one.
                cyridorBinder.DeserializedAssemblyName = null;
                binFormat.Binder = cyridorBinder;
                plan = (CashFlowPlan)binFormat.Deserialize(readStream);
            }
            return plan;
        }

        public static CashFlowPlan ReadFromMemory(MemoryStream stream)
        {
            cyridorBinder.DeserializedAssemblyName = null;
            binFormat.Binder = cyridorBinder;

            stream.Seek(0, System.IO.SeekOrigin.Begin);
            CashFlowPlan plan = (CashFlowPlan)binFormat.Deserialize(stream);
            plan.FileName = plan.OriginalFileName;
            plan.Modified = plan.OriginalModified;
            plan.AwakeAfterRead();

            return plan;
        }

        public static void Rename(CashFlowPlan i_plan, string i_newNameNoExt)
        {
            if (i_plan.NameNoExt == i_newNameNoExt)
                return;
            // The folder is kept and the app extension always used; File.Move throws if the target
            // exists.
            string newFilePath = Path.GetDirectoryName(i_plan.FileName) + Path.DirectorySeparatorChar + i_newNameNoExt + AppDocExtension;
            File.Move(i_plan.FileName, newFilePath);
            i_plan.FileName = newFilePath;
        }

        public static bool CheckIfChangedExternally(CashFlowPlan i_plan)
        {
            if (i_plan.IsNew)
                return false;

            bool changed = false;
            try
            {
                // Errors while reading the time, such as a missing file, are swallowed and count
                // as unchanged.
                DateTime modTime = File.GetLastWriteTime(i_plan.FileName);
                if (modTime > i_plan.LastOpenOrSaveTime)
                    changed = true;
            }
            catch (Exception) { }

            return changed;
        }

        /// <summary>
        /// One shared formatter and binder; each read sets the binder again before deserializing.
        /// </summary>
        private static BinaryFormatter binFormat = new BinaryFormatter();
        private static CYRIDOR_BinaryFormatterBinder cyridorBinder = new CYRIDOR_BinaryFormatterBinder();

        // if the file already exists, copy it to a .backup file
        private static void makeBackupCopy(string filePath)
        {
            if (File.Exists(filePath))
            {
                string backupPath = filePath + BackupExtension;
                File.Copy(filePath, backupPath, true);
            }
        }

    }

    public class CYRIDOR_BinaryFormatterBinder : SerializationBinder
    {
        public string DeserializedAssemblyName;

        public override Type BindToType(string assemblyName, string typeName)
        {
            // CashFlowPlanner types are bound to the current assembly. Names of system collections
            // have the embedded assembly name of their plan type argument replaced, and the old
            // culture-aware comparer is bound to IgnoreCaseComparer.
            Assembly thisAsm = Assembly.GetAssembly(typeof(CashFlowPlan));
            string asmName = assemblyName;
            if (typeName.StartsWith("CashFlowPlanner."))
            {
                asmName = thisAsm.FullName;
            }
            else if (typeName.StartsWith("System.ComponentModel.")
                || typeName.StartsWith("System.Collections."))
            {
                // the assembly name of the generic argument was saved inside the type name;
                // replace it with the name of the current assembly
                int i0 = typeName.IndexOf("[CashFlowPlanner.");
                // In "BindingList`1[[CashFlowPlanner.Model.CFAccount, name, Version...]]" the text
                // between the ", " after the type and the next "]" is the saved assembly name; the
                // first one found is reused for later types of the same file.
                if(DeserializedAssemblyName == null && i0 >= 0)
                {
                    int i1 = typeName.IndexOf(", ", i0);
                    int i2 = typeName.IndexOf("]", i1);
                    DeserializedAssemblyName = typeName.Substring(i1 + 2, i2 - i1 - 2);
                }
                if (DeserializedAssemblyName != null)
                    typeName = typeName.Replace(DeserializedAssemblyName, thisAsm.FullName);

                // The collection's own assembly is looked up from a known type of that library.
                if (assemblyName.StartsWith("System"))
                {
                    asmName = Assembly.GetAssembly(typeof(BindingList<CFAccount>)).FullName;
                }
                else if (assemblyName.StartsWith("mscorlib"))
                {
                    asmName = Assembly.GetAssembly(typeof(Dictionary<string, CFEventType>)).FullName;
                }
            }
            else if (typeName == "System.CultureAwareComparer")
            {
                // this was changed to IgnoreCaseComparer
                typeName = typeof(Utils.IgnoreCaseComparer).FullName;
                asmName = Assembly.GetAssembly(typeof(Utils.IgnoreCaseComparer)).FullName;
            }

            //"System.ComponentModel.BindingList`1[[CashFlowPlanner.Model.CFAccount, CYRIDOR_Data, Version...
            //(assembly of the sub-type is in the type name; enough to also include version...)
            Type type = Type.GetType(string.Format("{0}, {1}", typeName, asmName));
            // only the types a plan holds; a null type would let the formatter load any type itself
            if (type == null || !isPlanType(type))
                throw new SerializationException("Type not allowed in a plan file: " + typeName);
            // Reached only for types that passed the allow-list check.
            return type;
        }

        // the plan's own types, the collections and comparers they are kept in, and the system values in these
        private static bool isPlanType(Type type)
        {
            // Generic types pass only when their definition is listed and every argument passes as
            // well, so Dictionary<string, CFEventType> passes and a list of any other framework
            // type fails.
            if (type.IsGenericType)
                return s_planGenerics.Contains(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(isPlanType);
            return type.Assembly == typeof(CashFlowPlan).Assembly || s_planSystemTypes.Contains(type);
        }

        /// <summary>
        /// The default comparer types are taken from the Default instances' runtime types because
        /// they are not public.
        /// </summary>
        private static readonly Type[] s_planGenerics = { typeof(BindingList<>), typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>),
            typeof(SortedList<,>), EqualityComparer<string>.Default.GetType().GetGenericTypeDefinition(), Comparer<int>.Default.GetType().GetGenericTypeDefinition() };
        // CompareInfo, CompareOptions and SortVersion: the culture-aware comparer of older files
        private static readonly Type[] s_planSystemTypes = { typeof(object), typeof(string), typeof(int), typeof(Guid),
            typeof(System.Globalization.CompareInfo), typeof(System.Globalization.CompareOptions), typeof(System.Globalization.SortVersion) };

    }

}
