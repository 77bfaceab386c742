/*
 * Loads a picture by file name from the Images folder next to the running assembly, and returns
 * null when the file does not exist.
 */
using System.Drawing;
using System.IO;
using System.Reflection;

namespace DORDETEC.Tools.DS899AddCard
{
    class DS899AddCardTools
    {
        /// <summary>
        /// 从程序的图片目录中读取指定名称的图片，不存在时返回null
        /// </summary>
        public static Image GetImageByName(string name)
        {
            string runingPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string imagePath = Path.Combine(Path.Combine(runingPath, "Images"), name);
            if (!File.Exists(imagePath))
            {
                return null;
            }

            // Image.FromFile keeps the file locked until the returned image is disposed.
            return Image.FromFile(imagePath);
        }
    }
}
