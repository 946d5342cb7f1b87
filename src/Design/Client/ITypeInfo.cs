/*
 * Describes a type for connecting outlets and actions: its Objective-C name, whether it is a user
 * type, lookup of handler methods by sender type or selector, and updating its actions and
 * outlets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.NRefactory.TypeSystem;

namespace MonoTouch.Design.Client
{
	public interface ITypeInfo
	{
		ITypeDefinition TypeDefinition { get; }
		string ObjCName { get; }
		bool IsUserType { get; }

		bool CanGenerateOutletWithName (string name);
		IMethodInfo[] FindEligibleHandlers (ITypeDefinition sender);
		IMethodInfo FindHandlerBySelector(string sel);
		/// <summary>
		/// Each pair couples a type with a name string.
		/// </summary>
		void UpdateType(IEnumerable<Tuple<ITypeInfo, string>> actions, IEnumerable<Tuple<ITypeInfo, string>> outlets);
	}
}
