/*
 * Holds one booth's NPC id, name and item list, plus a favourites list of ids in a static field,
 * so every Booth instance reads and changes the same list. Items stay unique by id because AddItem
 * first deletes any item with that id and then appends. SwitchFavorite toggles an id. It checks
 * membership, then either adds the id and keeps the list ascending or removes it, and then writes
 * the whole list to BoothFavorite.txt as comma-separated numbers. LoadFavoriteListData reads that
 * file back from the same per-account, per-passport directory that SaveFavoriteListData writes to.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace GameLogic.Market
{
    public class Booth
    {
        private const string filenameBooth = "BoothFavorite.txt";

        private string m_szName = "";
        private UInt32 m_idNpc;
        /// <summary>
        /// Created lazily by AddItem and set back to null by Clear, so every reader treats null as
        /// an empty booth.
        /// </summary>
        private List<Item> m_dequeItem;

        public static List<uint> favoriteList = null;
        /// <summary>
        /// Three-way comparer for List.Sort. For example, (3, 7) gives -1, (7, 7) gives 0 and (9,
        /// 7) gives 1, which sorts favourites from smallest to largest.
        /// </summary>
        private static Comparison<UInt32> ascendingOrder = (left, right) =>
        {
            int ret = 1;

            if (left < right)
            {
                ret = -1;
            }
            else if (left == right)
            {
                ret = 0;
            }

            return ret;
        };

        public int GetItemAmount()
        {

            if (m_dequeItem == null)
            {
                return 0;
            }
            return m_dequeItem.Count;
        }

        public void AddItem(Item pItem)
        {


            if (pItem == null) return;

            // Deleting first keeps at most one item per id. Re-adding an existing id moves it to
            // the end of the list instead of keeping its old position.
            DelItem(pItem.m_id);


            if (m_dequeItem == null)
            {
                m_dequeItem = new List<Item>();
            }

            m_dequeItem.Add(pItem);

        }

        public void DelItem(UInt32 idItem)
        {
            if (m_dequeItem == null)
            {
                return;
            }

            // Only the first item with a matching id is removed. AddItem's delete-then-add keeps
            // that item the only one.
            int index = m_dequeItem.FindIndex(item => item.m_id.Equals(idItem));
            if (index >= 0)
            {
                m_dequeItem.RemoveAt(index);
            }

        }

        public void SetID(UInt32 id)
        {
            m_idNpc = id;
        }

        public UInt32 GetID()
        {
            return m_idNpc;
        }

        public void SetName(string strName)
        {
            m_szName = strName;
        }

        public string GetName()
        {
            return m_szName;
        }

        public Item GetItemByID(UInt32 id)
        {
            if (m_dequeItem == null)
            {
                return null;
            }

            // Returns null when no item has this id.
            return m_dequeItem.Find(item => item.m_id.Equals(id));
        }

        public Item GetItemByIndex(int nIndex)
        {
            // Returns null when the list is absent or the index is at or past Count. For a booth
            // of 3 items, index 3 gives null and index 2 gives the last item.
            if (m_dequeItem == null || m_dequeItem.Count <= nIndex)
            {
                return null;
            }

            return m_dequeItem[nIndex];
        }

        public void Close()
        {
            Clear();
        }

        public void Clear()
        {
            // Dropping the list instead of emptying it means GetItemAmount returns 0 and the next
            // AddItem builds a fresh list.
            if (m_dequeItem != null) m_dequeItem = null;
            m_idNpc = 0;
            m_szName = "";
        }

        #region BoothData原有功能迁移至Booth中

        public int GetFavoriteAmount()
        {
            if(favoriteList == null)
            {
                return 0;
            }

            return favoriteList.Count;
        }

        public void SortFavoriteList()
        {
            if (favoriteList == null || favoriteList.Count < 1)
            {
                return;
            }

            favoriteList.Sort(ascendingOrder);
        }

        public void AddToFavoriteList(uint value)
        {
            // Only ids 1 to 98 are accepted. For a uint the first test only rejects 0, so 99 is
            // ignored and 98 is added.
            if (value <= 0 || value > 98)
            {
                return;
            }

            if (favoriteList == null)
            {
                favoriteList = new List<uint>();
            }

            favoriteList.Add(value);
            // Sorting after each add keeps the list ascending, and that is the order
            // SaveFavoriteListData writes to the file.
            SortFavoriteList();
        }

        private void DeleteFromFavoriteList(uint value)
        {
            if (favoriteList == null || favoriteList.Count == 0)
            {
                return;
            }

            int findIndex = favoriteList.FindIndex(item => item == value);
            if (findIndex >= 0)
            {
                favoriteList.RemoveAt(findIndex);
            }
        }

        public bool SwitchFavorite(uint uid)
        {
            // Returns true when the id was not a favourite and the add path ran, and false when it
            // was removed. Either way the new list is saved at once.
            bool ret = false;
            if (!CheckFavorite(uid))
            {
                AddToFavoriteList(uid);
                ret = true;
            }
            else
            {
                DeleteFromFavoriteList(uid);
            }
            SaveFavoriteListData();

            return ret;
        }

        public bool CheckFavorite(uint uid)
        {
            bool ret = false;
            if (favoriteList != null && favoriteList.Count > 0)
            {
                ret = favoriteList.Exists(item => item == uid);
            }

            return ret;
        }

        public uint GetFavoriteByIndex(int index)
        {
            // Expects a created list and an index from 0 to GetFavoriteAmount() - 1.
            return favoriteList[index];
        }

        public void ClearAllFavorites()
        {
            // Setting null makes the save below write an empty file, so the next load yields no
            // favourites.
            favoriteList = null;

            SaveFavoriteListData();
        }

        #region FavoriteDataPersistent
        public void LoadFavoriteListData()
        {
            // Emptying the list first means ids from before are gone even if the file is missing.
            // A null list stays null until an id is read.
            if (favoriteList != null && favoriteList.Count > 0)
            {
                favoriteList.Clear();
            }

            string strFilePath = Base.PahtUtils.PersistentDataPath()
                + "/" + CppInterface.CppInfoGetter.GetCurrBoxAccount()
                + "/" + Singleton<AppLogic.MainScene.Passport.PassportInfoMgr>.Get().GetCurrPassportName() + "/";


            FileUtils.CheckTargetDirectory(strFilePath);

            string strFileFullPath = strFilePath + filenameBooth;
            if (FileUtils.IsFileExist(strFileFullPath))
            {
                FileStream file = new FileStream(strFileFullPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader sr = new StreamReader(file);
                StringBuilder strbuilder = new StringBuilder();
                // Reads one character at a time until Read returns -1 at end of stream, rebuilding
                // the whole text.
                int iaByte = sr.Read();
                while (iaByte != -1)
                {
                    strbuilder.Append(Convert.ToChar(iaByte));
                    iaByte = sr.Read();
                }
                sr.Close();
                file.Close();


                string strRsult = strbuilder.ToString();
                ushort ID = 0;

                // Each comma-separated piece is parsed as a ushort, and pieces that fail leave ID
                // at 0 and are skipped. So "3,12,x" gives 3 and 12, and an empty file adds
                // nothing. Ids are added in file order.
                string[] idTexts = strRsult.Split(new char[] { ',' });
                for (int i = 0; i < idTexts.Length; ++i)
                {
                    ID = 0;
                    ushort.TryParse(idTexts[i], out ID);
                    if (ID > 0)
                    {
                        if (favoriteList == null)
                        {
                            favoriteList = new List<uint>();
                        }
                        favoriteList.Add(ID);
                    }
                }
            }
        }

        public void SaveFavoriteListData()
        {
            string strFilePath = Base.PahtUtils.PersistentDataPath()
                + "/" + CppInterface.CppInfoGetter.GetCurrBoxAccount()
                + "/" + Singleton<AppLogic.MainScene.Passport.PassportInfoMgr>.Get().GetCurrPassportName() + "/";

            FileUtils.CheckTargetDirectory(strFilePath);

            string strFileFullPath = strFilePath + filenameBooth;
            // An absent or empty list writes an empty string, which LoadFavoriteListData reads
            // back as no ids.
            if (favoriteList == null || favoriteList.Count == 0)
            {
                FileUtils.WriteStringToFile(strFileFullPath, string.Empty);
                return;
            }

            StringBuilder storeSBuilder = new StringBuilder();
            // Joins ids with commas and no trailing comma, so [3, 12] becomes "3,12".
            for (int i = 0; i < favoriteList.Count; ++i)
            {
                if (i > 0)
                {
                    storeSBuilder.Append(',');
                }
                storeSBuilder.Append(favoriteList[i]);
            }

            FileUtils.WriteStringToFile(strFileFullPath, storeSBuilder.ToString());
        }
        #endregion

        #endregion
    }
}
