/*
 * Declares a parameterless delegate returning nothing.
 */
namespace Lanneria
{
	public delegate void VoidCallback(); 
}
