/*
 * Stores a list of card ID strings in a text file beside the running assembly, one per line, and
 * reads them back in the same order. The constructor resolves the file path once, and both methods
 * use it, though the FilePath setter can point them at another file. SaveCardID replaces the whole
 * file with the given list. ReadCardID returns every line. Both report I/O failures through their
 * return value, false or null, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

namespace DORDETEC.Tools.DS899AddCard
{
    class CardIDFileAccess
    {
        string _fileName = "CardIDs.txt";
        string _filePath = "";
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        public CardIDFileAccess()
        {
            GetFilePath();
        }
        /// <summary>
        /// Joins the executing assembly's directory with the file name. If the name were blank,
        /// _filePath would stay empty, and ReadCardID would then return null.
        /// </summary>
        string GetFilePath()
        {
            if (_fileName == null || _fileName.Length <= 0)
            {
                return "";
            }

            string runingPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            _filePath = Path.Combine(runingPath, _fileName);

            return _filePath;
        }

        public bool SaveCardID(List<string> cardList)
        {
            if (cardList == null || cardList.Count <= 0)
            {
                return false;
            }

            if (!File.Exists(_filePath))
            {
                FileStream fs = File.Create(_filePath);
                if (fs != null) fs.Close();
            }

            StreamWriter sr = null;
            try
            {
                // Passing false overwrites the file, so it holds only the latest list. A null or
                // empty list returns false earlier and leaves any existing file unchanged.
                sr = new StreamWriter(_filePath, false);

                for (int i = 0; i < cardList.Count; i++)
                {
                    sr.WriteLine(cardList[i]);
                }
                sr.Flush();
            }
            catch
            {
                return false;
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

            return true;
        }


        public List<string> ReadCardID()
        {
            if (string.IsNullOrEmpty(_filePath))
            {
                return null;
            }

            if (!File.Exists(_filePath))
            {
                return null;
            }

            StreamReader sr = null;

            try
            {
                List<string> cardIDList = new List<string>();
                sr = new StreamReader(_filePath);
                string cardId = sr.ReadLine();
                // ReadLine returns null at the end of the file. A blank line comes back as an
                // empty string and is kept in the list.
                while (cardId != null)
                {
                    cardIDList.Add(cardId);
                    cardId = sr.ReadLine();
                }

                return cardIDList;
            }
            catch
            {
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

            return null;
        }
    }
}
