namespace Lanneria
{
	/// <summary>
	/// Stands in for the hidden strings of the code. Nothing is decoded: the cipher text is left
	/// unread and the result is a neutral placeholder made from the key alone, "s" followed by
	/// the key's digits, so it stays a valid XML element name where the callers use it as one.
	/// </summary>
	public class StringDecoder
	{
		public static string Decode(string cipherText, int key)
		{
			return "s" + key.ToString();
		}
	}
}
