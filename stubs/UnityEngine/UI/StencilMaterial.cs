// Stand-in for the Unity engine's StencilMaterial (UnityEngine.UI): hands out shared stencil copies of a
// material, counted per use; Remove releases one use and drops the copy when none is left.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public static partial class StencilMaterial
    {
        sealed class Entry
        {
            public Material baseMat, customMat;
            public int stencilID, readMask, writeMask, count;
            public StencilOp operation;
            public CompareFunction compare;
            public ColorWriteMask colorMask;
        }

        static readonly List<Entry> _list = new List<Entry>();

        public static Material Add(Material baseMat, int stencilID, StencilOp operation, CompareFunction compareFunction,
            ColorWriteMask colorWriteMask, int readMask, int writeMask)
        {
            if (baseMat == null)
                return null;
            foreach (Entry e in _list)
                if (e.baseMat == baseMat && e.stencilID == stencilID && e.operation == operation && e.compare == compareFunction
                    && e.colorMask == colorWriteMask && e.readMask == readMask && e.writeMask == writeMask)
                {
                    e.count++;
                    return e.customMat;
                }
            var entry = new Entry
            {
                baseMat = baseMat, stencilID = stencilID, operation = operation, compare = compareFunction,
                colorMask = colorWriteMask, readMask = readMask, writeMask = writeMask, count = 1,
                customMat = new Material(baseMat) { name = "Stencil Id:" + stencilID + ", Op:" + operation + ", Comp:" + compareFunction + " " + baseMat.name },
            };
            _list.Add(entry);
            return entry.customMat;
        }

        public static void Remove(Material customMat)
        {
            if (customMat == null)
                return;
            Entry e = _list.Find(x => x.customMat == customMat);
            if (e != null && --e.count == 0)
                _list.Remove(e);
        }
    }
}
