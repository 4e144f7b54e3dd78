/*
 * Holds a Name and a NativeName string as a plain container. The parameterless constructor leaves
 * both null until the properties are set.
 */
namespace BlackBoxPlayer
{
    public class ComboboxItem
    {
        private string _nativeName;
        private string _name;
        public ComboboxItem()
        {
        }

        public ComboboxItem(string name, string nativename)
        {
            this.NativeName = nativename;
            this.Name = name;
        }

        public string NativeName
        {
            get { return _nativeName; }
            set { _nativeName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
