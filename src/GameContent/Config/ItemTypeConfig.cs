/*
 * Parses two tab-separated tables into dictionaries: item types, each mapped to a package and to a
 * DataConfig.Item carrying the name, and body keys, each mapped to an x, y pair. Rows with too few
 * fields or a value that fails to parse are skipped silently. A repeated key keeps its last row,
 * and calling Load again adds to what is already there. Looking up a missing key returns null or
 * the enum's zero value.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GameContent.Config
{
    /// <summary>
    /// The item types: "type TAB package TAB name" lines, the package an ItemContainer.Type name.
    /// </summary>
    public class ItemTypeConfig
    {
        private Dictionary<uint, DataConfig.Item> m_Items = new Dictionary<uint, DataConfig.Item>();
        private Dictionary<uint, ItemContainer.Type> m_Packages = new Dictionary<uint, ItemContainer.Type>();

        public void Load(string text)
        {
            StringReader reader = new StringReader(text);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] fields = line.Split('\t');
                uint idType;
                ItemContainer.Type package;
                // Enum.TryParse is case-sensitive and also accepts a number, even one that no
                // named member has.
                if (fields.Length >= 3 && uint.TryParse(fields[0], out idType) && Enum.TryParse(fields[1], out package))
                {
                    m_Packages[idType] = package;
                    m_Items[idType] = new DataConfig.Item { szName = fields[2] };
                }
            }
        }

        /// <summary>The type's entry; null, with a warning, for a type the table lacks.</summary>
        public DataConfig.Item GetItemInfo(uint idType)
        {
            DataConfig.Item info;
            if (!m_Items.TryGetValue(idType, out info))
            {
                LogModule.Warn("ItemType has no type {0}", idType);
            }
            return info;
        }

        public ItemContainer.Type GetPackageType(uint idType)
        {
            ItemContainer.Type package;
            // A type missing from the table gives the enum's zero value, without the warning that
            // GetItemInfo logs.
            m_Packages.TryGetValue(idType, out package);
            return package;
        }
    }

    /// <summary>
    /// Where the player sheet places each body: "key TAB x TAB y" lines, the key profession * 10 + look.
    /// </summary>
    public class GameMainCharacterPositionConfig
    {
        private Dictionary<uint, float[]> m_Positions = new Dictionary<uint, float[]>();

        public void Load(string text)
        {
            StringReader reader = new StringReader(text);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] fields = line.Split('\t');
                uint key;
                float x, y;
                // float.TryParse uses the current culture, so the decimal separator in the text
                // must match it. Profession 2 with look 3 gives key 23.
                if (fields.Length >= 3 && uint.TryParse(fields[0], out key) && float.TryParse(fields[1], out x) && float.TryParse(fields[2], out y))
                {
                    m_Positions[key] = new float[] { x, y };
                }
            }
        }

        public float[] GetPositionByProfessionKey(uint key)
        {
            float[] pos;
            // Returns null for an unknown key; a hit returns the stored array itself, so a caller
            // that changes it alters later results.
            m_Positions.TryGetValue(key, out pos);
            return pos;
        }
    }
}
