/*
 * Declares an empty public class with no members or behaviour.
 */
namespace Agilent.Infiniium.AutomatedTestEngine.RemoteLib
{
	public class NamespaceDoc{}
}
