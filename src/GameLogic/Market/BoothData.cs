/*
 * Holds three Booth objects (current, previous and next), created once in the constructor and
 * cleared together by Reset. It also keeps a favourites list with the same add, remove, toggle and
 * file logic as Booth. That list is a static field of BoothData, so every BoothData shares it, but
 * it is a different list from Booth's static one. Its file, also named BoothFavorite.txt, sits one
 * directory deeper than Booth's, under the current hero's user id, so favourites loaded and saved
 * here are kept per hero.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using AppLogic.MainScene.Passport;

namespace GameLogic.Market
{
    public class BoothData
    {
        private const string filenameBooth = "BoothFavorite.txt"; 
        public Booth currentBooth;
        public Booth prevBooth;
        public Booth nextBooth;

        public static List<uint> favoriteList = null;
        /// <summary>
        /// Same ascending comparer as Booth's: (2, 5) gives -1, so smaller ids sort first.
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

        /// <summary>
        /// All three booths exist from construction on, so Reset and callers can use them without
        /// null checks.
        /// </summary>
        public BoothData()
        {
            currentBooth = new Booth();
            prevBooth = new Booth();
            nextBooth = new Booth();
        }


        /// <summary>
        /// Clears each booth in place instead of replacing it, so these fields keep pointing at the
        /// same Booth objects after a reset.
        /// </summary>
        public void Reset()
        {
            currentBooth.Clear();
            prevBooth.Clear();
            nextBooth.Clear();
        }

        #region BoothData 实现展示收藏功能

        public int GetFavoriteAmount()
        {
            if (favoriteList == null)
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
            // Ids outside 1 to 98 are ignored. SwitchFavorite checks membership before it calls
            // here.
            if (value <= 0 || value > 98)
            {
                return;
            }

            if (favoriteList == null)
            {
                favoriteList = new List<uint>();
            }

            favoriteList.Add(value);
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

        /// <summary>
        /// Toggles uid and saves the whole list right after. Returns true on the add path and false
        /// on removal.
        /// </summary>
        public bool SwitchFavorite(uint uid)
        {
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

            return  ret;
        }

        public uint GetFavoriteByIndex(int index)
        {
            // Needs a non-null list and an index below GetFavoriteAmount().
            return favoriteList[index];
        }

        public void ClearAllFavorites()
        {
            favoriteList = null;

            SaveFavoriteListData();
        }

        #region FavoriteDataPersistent
        public void LoadFavoriteListData()
        {
            // Existing ids are dropped first, so the file's contents replace the list in memory
            // instead of extending it.
            if (favoriteList != null && favoriteList.Count > 0) 
            {
                favoriteList.Clear();
            }

            // The hero user id in the path gives each hero its own favourites file under the
            // account and passport directories.
            string strFilePath = 
                Base.PahtUtils.PersistentDataPath()
                + "/" + CppInterface.CppInfoGetter.GetCurrBoxAccount() 
                + "/"+Singleton<PassportInfoMgr>.Get().GetCurrPassportName()
                + "/"+ Singleton<GameManager>.Get().heroDataPool.HeroUserId
                +"/";

    
            FileUtils.CheckTargetDirectory(strFilePath);

            string strFileFullPath = strFilePath + filenameBooth;
            if (FileUtils.IsFileExist(strFileFullPath))
            {
                FileStream file = new FileStream(strFileFullPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader sr = new StreamReader(file);
                StringBuilder strbuilder = new StringBuilder();
                int iaByte = sr.Read();
                while (iaByte != -1)
                {
                    strbuilder.Append(Convert.ToChar(iaByte));
                    iaByte = sr.Read();
                }
                sr.Close();
                file.Close();


                string strRsult = strbuilder.ToString();
                ushort ID=0;

                string[] idTexts = strRsult.Split(new char[]{','});
                for (int i = 0; i < idTexts.Length; ++i) 
                {
                    ID = 0;
                    // TryParse sets ID to 0 on failure, and values above 65535 also fail, so bad
                    // pieces are skipped. For example, "5,,7" loads 5 and 7.
                    ushort.TryParse(idTexts[i],out ID);
                    if(ID>0)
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
            string strFilePath =
                Base.PahtUtils.PersistentDataPath()
                + "/" + CppInterface.CppInfoGetter.GetCurrBoxAccount()
                + "/" + Singleton<PassportInfoMgr>.Get().GetCurrPassportName()
                 + "/" + Singleton<GameManager>.Get().heroDataPool.HeroUserId
                +"/";

            FileUtils.CheckTargetDirectory(strFilePath);

            string strFileFullPath = strFilePath + filenameBooth;
            // An absent or empty list writes an empty file, so a later load restores nothing.
            if (favoriteList == null || favoriteList.Count == 0)
            {
                FileUtils.WriteStringToFile(strFileFullPath, string.Empty);
                return;
            }

            StringBuilder storeSBuilder = new StringBuilder();
            // Writes ids in list order, joined by commas, so [2, 40, 98] becomes "2,40,98".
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
