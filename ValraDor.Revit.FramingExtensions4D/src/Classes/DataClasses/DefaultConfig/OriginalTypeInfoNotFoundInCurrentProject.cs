using ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;

namespace ValraDor.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig
{
    /// <summary>
    /// Это тип, который был массово заменен при обмене между проектами и не может найти свой оригинал.
    /// </summary>
    public class OriginalTypeInfoNotFoundInCurrentProject
    {
        /// <summary>
        /// Название типа.
        /// </summary>
        public string TypeName { get; set; }

        /// <summary>
        /// Имя Семейства которое принадлежит типу.
        /// </summary>
        public string TypeFamilyName { get; }

        /// <summary>
        /// Уникальное ID типа.
        /// </summary>
        public string TypeUID { get; set; }

        /// <summary>
        /// Ширина типа.
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// Глубина типа.
        /// </summary>
        public double Depth { get; set; }

        /// <summary>
        /// Copies the identity fields and sizes. TypeFamilyName has no setter, so a constructor is
        /// the only place it can be set.
        /// </summary>
        public OriginalTypeInfoNotFoundInCurrentProject(CommonTypeInfoBase commonTypeInfo)
        {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }

        /// <summary>
        /// Same copy as the CommonTypeInfoBase overload, so both sources give records that compare
        /// the same way.
        /// </summary>
        public OriginalTypeInfoNotFoundInCurrentProject(SerializedType commonTypeInfo)
        {
            TypeName = commonTypeInfo.TypeName;
            TypeFamilyName = commonTypeInfo.TypeFamilyName;
            TypeUID = commonTypeInfo.TypeUID;
            Width = commonTypeInfo.Width;
            Depth = commonTypeInfo.Depth;
        }

        /// <summary>
        /// Family name comes before type name here, which is the reverse of the property order;
        /// swapped arguments will still compile.
        /// </summary>
        public OriginalTypeInfoNotFoundInCurrentProject(string typeFamilyName, string typeName, string typeUid, double width, double depth)
        {
            TypeFamilyName = typeFamilyName;
            TypeName = typeName;
            TypeUID = typeUid;
            Width = width;
            Depth = depth;
        }

        /// <summary>
        /// Проверка на точное совпадение объекта.
        /// </summary>
        public bool IsEqaulTo(CommonTypeInfoBase commonTypeInfo)
        {

            // A missing record never matches.
            if (commonTypeInfo == null)
                return false;

            // Only name, family and unique id decide a match. Width and Depth are ignored, so
            // types that differ only in size count as equal. String == is an ordinal,
            // case-sensitive comparison.
            if(commonTypeInfo.TypeName == TypeName && 
                commonTypeInfo.TypeFamilyName == TypeFamilyName &&
                commonTypeInfo.TypeUID == TypeUID)
                return true;

            return false;
        }
        /// <summary>
        /// Проверка на точное совпадение объекта.
        /// </summary>
        public bool IsEqaulTo(SerializedType commonTypeInfo)
        {

            // A missing record never matches.
            if (commonTypeInfo is null)
                return false;

            // Same rule as the CommonTypeInfoBase overload: sizes are not compared.
            if (commonTypeInfo.TypeName == TypeName &&
                commonTypeInfo.TypeFamilyName == TypeFamilyName &&
                commonTypeInfo.TypeUID == TypeUID)
                return true;

            return false;
        }
    }

}
