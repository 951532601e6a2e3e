namespace ValraDor.Common.Model
{
    /// <summary>One choice of a list: a key, the caption shown for it and the value it stands for.</summary>
    public class DisplayModel<T>
    {
        public DisplayModel(string key, string caption, T value)
        {
            Key = key;
            Caption = caption;
            Value = value;
        }

        public string Key { get; }

        public string Caption { get; }

        public T Value { get; }
    }
}
