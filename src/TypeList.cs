/*
 * Holds the available value types and finds a type by the id it reports through getUniqueId.
 */
using System.Collections;
using System.Windows.Forms;

namespace Lanneria
{
    /// <summary>
    /// Collection of value types.
    /// </summary>
    public class TypeList : ArrayList
    {

        public void AddDefaultTypes()
        {
            // Clearing first leaves only these two defaults, in this order.
            Clear();

            Add(new AnyValueValidator());
            Add(new IntegerType());
        }

        public TypeBase FindType(int id)
        {
            foreach (TypeBase type in this)
            {
                // The first match in list order wins; null means no type reports that id.
                if ( type.getUniqueId() == id ) return type;
            }

            return null;
        }
    }
}
