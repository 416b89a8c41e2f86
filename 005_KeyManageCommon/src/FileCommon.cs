/*
 * Creates and deletes per-ID folders and single files under the "key" directory beneath the
 * application base path. Every name passes through GetPathWithin first, so a folder or file name
 * that resolves outside that directory makes the call throw before anything on disk changes.
 * DeleteKeyFolders stops at the first rejected name, so IDs earlier in the list stay deleted.
 */
using System;
using System.Collections.Generic;

namespace KeyManageCommon
{
    public class FileCommon
    {
        private string appPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        /// <summary>
        /// key格納対象フォルダを作成する。
        /// </summary>
        /// <param name="nas_id"></param>
        public void CreateKeyFolder(string nas_id)
        {
            string folder = GetPathWithin(appPath + "\\key", nas_id);
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }
        }

        /// <summary>
        /// key格納対象フォルダを削除する。
        /// </summary>
        /// <param name="nas_ids"></param>
        public void DeleteKeyFolders(List<string> nas_ids)
        {
            foreach (string nas_id in nas_ids)
            {
                string folder = GetPathWithin(appPath + "\\key", nas_id);
                if (System.IO.Directory.Exists(folder))
                {
                    // The recursive flag removes the folder together with any files it still
                    // holds. An ID whose folder does not exist is skipped without error.
                    System.IO.Directory.Delete(folder, true);
                }
            }
        }

        /// <summary>
        /// keyファイルの削除
        /// </summary>
        /// <param name="nas_id"></param>
        /// <param name="fileName"></param>
        public void DeleteKeyFile(string nas_id, string fileName)
        {
            string folder = GetPathWithin(appPath + "\\key", nas_id);
            // The file name is checked against the ID's folder, not against the key root.
            // File.Delete does not throw when the file is absent, but it does throw when the
            // folder itself is missing.
            System.IO.File.Delete(GetPathWithin(folder, fileName));
        }

        /// <summary>
        /// 指定フォルダ配下のパスを取得する。
        /// </summary>
        /// <param name="baseDir"></param>
        /// <param name="name"></param>
        private string GetPathWithin(string baseDir, string name)
        {
            // A single trailing separator makes the prefix test exact. With root "C:\app\key\", a
            // path such as "C:\app\keyX\a" does not match.
            string root = System.IO.Path.GetFullPath(baseDir).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string path = System.IO.Path.GetFullPath(root + name);
            // Rejects any name that climbs out of the root, such as "..\x". It also rejects a name
            // that resolves to the root itself, such as an empty name, because the result is then
            // no longer than root.
            if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase) || path.Length <= root.Length)
            {
                throw new ArgumentException("指定フォルダ外のパスは指定できません。[" + name + "]");
            }
            return path;
        }


    }

}
