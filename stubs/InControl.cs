// Stand-in for InControl: two scripts import its namespace and call nothing in it.
namespace InControl
{
	public static class InputManager { }
}
