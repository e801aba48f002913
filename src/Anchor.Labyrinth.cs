using System.Drawing;
using System.Globalization;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;
namespace Anchor.Labyrinth.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                ResourceManager res = resourceMan;
                if (object.ReferenceEquals(res, null))
                {
                    res = new ResourceManager("Anchor.Labyrinth.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = res;
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap DoubleCircle
        {
            get
            {
                object obj = ResourceManager.GetObject("DoubleCircle", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Dragon
        {
            get
            {
                object obj = ResourceManager.GetObject("Dragon", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Finish
        {
            get
            {
                object obj = ResourceManager.GetObject("Finish", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Hero
        {
            get
            {
                object obj = ResourceManager.GetObject("Hero", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap LevelDown
        {
            get
            {
                object obj = ResourceManager.GetObject("LevelDown", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap LevelUp
        {
            get
            {
                object obj = ResourceManager.GetObject("LevelUp", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Necro
        {
            get
            {
                object obj = ResourceManager.GetObject("Necro", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap New
        {
            get
            {
                object obj = ResourceManager.GetObject("New", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Open
        {
            get
            {
                object obj = ResourceManager.GetObject("Open", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Path
        {
            get
            {
                object obj = ResourceManager.GetObject("Path", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Rubber
        {
            get
            {
                object obj = ResourceManager.GetObject("Rubber", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Save
        {
            get
            {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Skeleton
        {
            get
            {
                object obj = ResourceManager.GetObject("Skeleton", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap StairsDown
        {
            get
            {
                object obj = ResourceManager.GetObject("StairsDown", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap StairsUp
        {
            get
            {
                object obj = ResourceManager.GetObject("StairsUp", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Start
        {
            get
            {
                object obj = ResourceManager.GetObject("Start", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Wall
        {
            get
            {
                object obj = ResourceManager.GetObject("Wall", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap WallAll
        {
            get
            {
                object obj = ResourceManager.GetObject("WallAll", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap WallBottom
        {
            get
            {
                object obj = ResourceManager.GetObject("WallBottom", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap WallLeft
        {
            get
            {
                object obj = ResourceManager.GetObject("WallLeft", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap WallPaint
        {
            get
            {
                object obj = ResourceManager.GetObject("WallPaint", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap WallRight
        {
            get
            {
                object obj = ResourceManager.GetObject("WallRight", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap WallTop
        {
            get
            {
                object obj = ResourceManager.GetObject("WallTop", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap Zombie
        {
            get
            {
                object obj = ResourceManager.GetObject("Zombie", resourceCulture);
                return ((Bitmap)obj);
            }
        }
    }
}

namespace Anchor.Labyrinth.Core
{
    public enum CellType
    {
        None,
        WallLeft,
        WallRight,
        WallBottom,
        WallTop,
        WallAll,
        StairsUp,
        StairsDown,
        Start,
        Finish,
        Skeleton,
        Zombie,
        Necro,
        Dragon,
    }
}

namespace Anchor.Labyrinth.Core
{
    public enum PathType
    {
        None,
        Better,
        Accessible,
    }
}
