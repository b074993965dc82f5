/*
 * Wraps a Description as a Savable item whose save methods write and read no bytes.
 */
using System.IO;
using UnityEngine;

namespace Item
{
    public class BaseItem : Savable
    {
        public Description description;

        public BaseItem(Description description)
        {
            this.description = description;
        }

        public void WriteSaveData(BinaryWriter writer)
        {
        }

        public void ReadSaveData(BinaryReader reader)
        {
        }
    }
}
