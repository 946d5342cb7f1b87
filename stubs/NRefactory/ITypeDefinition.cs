/*
 * Stand-in for NRefactory's type system: only the type definition that the designer hands
 * between the IDE's type infos. It has no members, since the designer only passes it on.
 */
namespace ICSharpCode.NRefactory.TypeSystem
{
	public interface ITypeDefinition
	{
	}
}
