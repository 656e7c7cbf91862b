/*
 * Value types that check user input. Each Validate overload taking a TextBox passes its text to
 * the matching string overload, colours the box through ValidationHighlighter and returns the same
 * result. getUniqueId gives the id that field definitions store for their type.
 */
using System;

namespace Lanneria
{
    /// <summary>
    /// This class is inherited by the value types and basically just serves to reduce duplicate code.
    /// </summary>
    public class TypeBase
    {
        /// <summary>
        /// Returns -1 unless a derived type overrides it; here IntegerType and IntegerRangeType
        /// inherit this value.
        /// </summary>
        public virtual int getUniqueId()
        {
            return -1;
        }
    }

    public class ListEntryType : TypeBase
    {
        public override int getUniqueId()
        {
            return 13;
        }

	    public static bool Validate( System.Windows.Forms.TextBox control )
	    {
		    bool valid = Validate( control.Text );

		    ValidationHighlighter.ShowValidationColor ( control, valid );

		    return valid;
	    }

	    public static bool Validate( string nameStr )
	    {
		    // Empty text counts as valid, so the entry may be left blank; any other text must pass
		    // IpAddressValidator.
		    return nameStr == "" | IpAddressValidator.IsValidIpAddress( nameStr ) ;
	    }
	}

    public class IntegerType : TypeBase
    {
        public static bool Validate( string nameStr )
        {
            // Validity depends on whether Convert.ToInt32 throws. Text such as "12a" gives
            // FormatException and text beyond the Int32 range gives OverflowException, and both
            // return false.
            try
            {
                Convert.ToInt32( nameStr );
            }
            catch(System.FormatException)
            {
                return false;
            }
            catch(System.OverflowException)
            {
                return false;
            }
            return true;
        }

        public static bool Validate( System.Windows.Forms.TextBox control )
        {
            bool valid = Validate( control.Text );

            ValidationHighlighter.ShowValidationColor ( control, valid );

            return valid;
        }

        public override string ToString()
        {
            return "a integer";
        }

    }

    public class IntegerRangeType : IntegerType
    {
        public static bool Validate( System.Windows.Forms.TextBox control, int minInt, int maxInt )
        {
            bool valid = Validate( control.Text, minInt, maxInt );

            ValidationHighlighter.ShowValidationColor ( control, valid );

            return valid;
        }

        public static bool Validate( string nameStr, int minInt, int maxInt )
        {
            // Because of &&, the conversion runs only after IntegerType.Validate has accepted the
            // text, so it cannot throw here.
            return IntegerType.Validate( nameStr ) && Validate( Convert.ToInt32( nameStr ), minInt, maxInt );
        }

        public static bool Validate( int i, int minInt, int maxInt )
        {
            // Both bounds are inclusive: with 1 and 10, the values 1 and 10 pass while 0 and 11
            // fail.
            return i >= minInt && i <= maxInt;
        }

        /// <summary>
        /// For 1 and 10 this returns " i.e. a integer &gt;=1 and &lt;=10.", which starts with a
        /// space.
        /// </summary>
        public static string GetRangeMessage( int minInt, int maxInt )
        {
            string[] s  = {
                              " i.e. a integer >="
                              , minInt.ToString()
                              , " and <="
                              , maxInt.ToString()
                              , "."
                          };
            return ""
                + s[ 0 ]
                + s[ 1 ]
                + s[ 2 ]
                + s[ 3 ]
                + s[ 4 ]
                ;

        }
    }
}
