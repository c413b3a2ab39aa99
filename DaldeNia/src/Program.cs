/*
 * Grants the world SID (Everyone) full control over one file, one folder, or both, plus the
 * folder's files that match a pattern. Options come from command-line pairs. Main parses them and
 * then calls the two helpers, which each read an access control list, add one rule and write it
 * back.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace DaldeNia
{
    class Program
    {

        static void Main(string[] args)
        {
            try
            {
                string file = "";
                string folder = "";
                bool recursive = false;
                string ext = "*.*";
                // Arguments are read as "-name value" pairs, and unknown names are skipped. With
                // fewer than two arguments every option keeps its default, so nothing is changed.
                if (args != null && args.Length > 1)
                {
                    for (int i = 0; i < args.Length; i=i+2)
                    {
                        switch (args[i])
                        {
                            case "-file":
                                file = args[i + 1];
                                break;
                            case "-folder":
                                folder = args[i + 1];
                                break;
                            case "-recursive":
                                // Recursion is on only for the exact value "yes".
                                recursive = (args[i + 1] == "yes");
                                break;
                            case "-ext":
                                // For example, "-ext csv" gives the search pattern "*.csv"; the
                                // default "*.*" matches every file.
                                ext = "*." + args[i + 1];
                                break;                                
                        }
                    }
                }
                Console.WriteLine(file);
                if (!string.IsNullOrEmpty(file))
                {
                    Console.WriteLine("Change " + file + " file permissions");
                    AddFileSecurity(file, FileSystemRights.FullControl, AccessControlType.Allow);
                }
                if (!string.IsNullOrEmpty(folder))
                {
                    DirectoryInfo d = new DirectoryInfo(folder);
                    // A folder that does not exist is skipped without a message.
                    if (d.Exists)
                    {
                        Console.WriteLine("Change " + folder + " folder permissions to user " + (recursive? " (recursive)" : "") + " (" + ext + ")");
                        AddDirectorySecurity(folder, FileSystemRights.FullControl, AccessControlType.Allow);
                        // Only the top folder gets a rule of its own; with recursion, its
                        // subfolders are not changed, only the matching files inside them.
                        FileInfo[] files = d.GetFiles(ext, (recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly ));
                        if (files != null && files.Length > 0)
                        {
                            foreach( var f in files)
                            {
                                AddFileSecurity(f.FullName, FileSystemRights.FullControl, AccessControlType.Allow);
                            }
                        }
                    }
                }
                
                
            }
            catch(Exception ex)
            {
                // Any exception stops the run. Permissions already changed before the failure stay
                // changed.
                Console.WriteLine("Error changing permissions: " + ex.ToString());
            }
        }

        /// <summary>
        /// The new rule is added to the file's existing rules and the whole list is written back.
        /// ControlType decides whether access is allowed or denied.
        /// </summary>
        public static void AddFileSecurity(string FileName, FileSystemRights Rights, AccessControlType ControlType)
        {
            System.IO.FileInfo fInfo = new System.IO.FileInfo(FileName);
            System.Security.AccessControl.FileSecurity fSecurity = fInfo.GetAccessControl();
            System.Security.Principal.SecurityIdentifier everyoneSID = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
            fSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(everyoneSID, Rights, ControlType));
            fInfo.SetAccessControl(fSecurity);
        }
        /// <summary>
        /// The rule is built without inheritance flags, so it applies to the folder itself and not
        /// to its contents.
        /// </summary>
        public static void AddDirectorySecurity(string FolderName, System.Security.AccessControl.FileSystemRights Rights, System.Security.AccessControl.AccessControlType ControlType)
        {
            System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(FolderName);
            System.Security.AccessControl.DirectorySecurity dSecurity = dInfo.GetAccessControl();
            var everyoneSID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            dSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(everyoneSID, Rights, ControlType));
            dInfo.SetAccessControl(dSecurity);
        }
    }
}
