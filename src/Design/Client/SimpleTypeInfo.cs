/*
 * Wraps a type definition from the NRefactory type system so the iOS designer can read the type's
 * outlets and actions and rewrite its generated partial designer file. UpdateType drives
 * GenerateDesignerFile, which parses any existing designer file, keeps its usings, carries over
 * outlet and action declarations that are not designer-generated, then emits sorted outlet
 * properties, partial action methods and a ReleaseDesignerOutlets method, formats the tree and
 * saves it through the service provider. CreateNewType builds a matching pair of syntax trees for
 * a brand-new type. The FindEligibleHandlers and FindHandlerBy methods search the actions of the
 * type and its base types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.TypeSystem;
using ICSharpCode.NRefactory.CSharp.Refactoring;
using Attribute = ICSharpCode.NRefactory.CSharp.Attribute;

namespace MonoTouch.Design.Client
{
	/// <summary>
	/// Holds two private-set values, the service provider and the wrapped type definition; every
	/// outlet, action and file operation reads through them.
	/// </summary>
	public class SimpleTypeInfo : ITypeInfo
	{
		public SimpleTypeInfo (IIdeServiceProvider serviceProvider, ITypeDefinition typeDefinition)
		{
			ServiceProvider = serviceProvider;
			TypeDefinition = typeDefinition;
		}

		/// <summary>
		/// ActionsDeclared receives the actions re-read from the type definition, while
		/// OutletsDeclared receives the outlets argument passed to UpdateType.
		/// </summary>
		public event Action<IEnumerable<Tuple<ITypeInfo, string>>> ActionsDeclared;
		public event Action<IEnumerable<Tuple<ITypeInfo, string>>> OutletsDeclared;

		/// <summary>
		/// Re-queried on each access: each action method becomes a pair of its first parameter's
		/// type, wrapped in a new SimpleTypeInfo (null for an action without parameters), and the
		/// method's C# name.
		/// </summary>
		public List<Tuple<ITypeInfo, string>> Actions {
			get {
				return TypeSystemExtensions.GetActions (TypeDefinition)
				                           .Select (s => Tuple.Create (s.Parameters.Count == 0 ? null : (ITypeInfo)new SimpleTypeInfo(ServiceProvider, s.Parameters[0].Type.GetDefinition ()), s.Name))
				                           .ToList ();
			}
		}

		public IIdeServiceProvider ServiceProvider { get; private set; }

		/// <summary>
		/// Each outlet property becomes a pair of its return type, wrapped in a new SimpleTypeInfo,
		/// and its C# property name.
		/// </summary>
		public List<Tuple<ITypeInfo, string>> Outlets {
			get {
				return TypeSystemExtensions.GetOutlets (TypeDefinition)
				                           .Select (s => Tuple.Create ((ITypeInfo)new SimpleTypeInfo (ServiceProvider, s.ReturnType.GetDefinition ()), s.Name))
				                           .ToList ();
			}
		}

		public ITypeDefinition TypeDefinition { get; private set; }

		public virtual string ObjCName {
			get { return	TypeDefinition.GetObjCName (); }
		}

		/// <summary>
		/// True when the type is defined in the compilation's main assembly, that is the project
		/// being edited, rather than in a referenced assembly.
		/// </summary>
		public virtual bool IsUserType {
			get { return TypeDefinition.ParentAssembly == TypeDefinition.Compilation.MainAssembly; }
		}

		/// <summary>
		/// The designer file is written before either event fires, so handlers run after the save
		/// has been requested.
		/// </summary>
		public virtual void UpdateType (IEnumerable<Tuple<ITypeInfo, string>> actions, IEnumerable<Tuple<ITypeInfo, string>> outlets)
		{
			GenerateDesignerFile (actions, outlets);

			if (ActionsDeclared != null) {
				ActionsDeclared (Actions);
			}

			if (OutletsDeclared != null) {
				OutletsDeclared (outlets);
			}
		}

		void GenerateDesignerFile (IEnumerable<Tuple<ITypeInfo, string>> actionsEnumerable, IEnumerable<Tuple<ITypeInfo, string>> outletsEnumerable)
		{
			ICompilation compilation = ServiceProvider.GetCompilation ();
			// The user's file is the first part not in a designer file; its path is also the basis
			// for a designer file name when none exists yet.
			var fileName = TypeDefinition.Parts.Where (p => !p.IsInDesignerFile ()).Select (p => p.Region.FileName).FirstOrDefault ();
			var designerFile = TypeDefinition.Parts.Where (p => p.IsInDesignerFile ()).Select (p => p.Region.FileName).FirstOrDefault ();

			//If desinger.cs file doesn't exist, create it
			if (designerFile == null) {
				// For example "Views/MyController.cs" gives "Views/MyController.designer.cs" in
				// the same directory.
				var fileExtension = Path.GetExtension (fileName);
				designerFile = Path.Combine (Path.GetDirectoryName (fileName), Path.GetFileNameWithoutExtension (fileName) + ".designer" + fileExtension);
			}

			//Create a new file to use as our source file
			SyntaxTree file = new SyntaxTree ();
			// Starts as an empty tree, so if the file is missing the usings and node lookups below
			// simply find nothing.
			SyntaxTree existingFile = new SyntaxTree ();

			if (File.Exists (designerFile)) {
				// Any exception while reading or parsing leaves existingFile as the empty tree, so
				// no old usings or declarations are carried over.
				try {
					using (var reader = File.OpenText (designerFile)) {
						existingFile = new CSharpParser ().Parse (reader, "");
					}
				} catch (Exception) {
				}
			}
			//Get all existing using declarations. Keep them around so the user can maintain their own using statements
			var existingNamespaces = existingFile.Children.OfType<UsingDeclaration> ().ToArray ();

			// Children are added in output order: header comments, then usings, then the namespace
			// with the class.
			AddFileIsAutogeneratedComment (file);
			AddUsingStatements (file, compilation, existingNamespaces);

			// The builder resolves names against the standard usings plus the type's own
			// namespace, so generated type references come out in their short form.
			TypeSystemAstBuilder builder = CreateAstBuilder (compilation, TypeDefinition.Namespace);

			//Create the top level designer type declaration
			var designerClassDeclaration = CreateDesignerTypeDeclaration (builder);

			var outlets = outletsEnumerable.ToList ();
			// These are outlets the type already has that are not both designer-generated and in
			// the designer file; their names are removed from the list to generate so no property
			// is declared twice.
			var outletsToDelete = TypeDefinition.GetOutlets ().Where (p => !(p.IsDesignerGenerated () && p.IsInDesignerFile ())).ToArray ();
			// The sort happens before the release method is built, so disposal statements follow
			// the same name order as the properties.
			outlets.Sort ((left, right) => left.Item2.CompareTo (right.Item2));

			// Built from the full sorted list before removals, so outlets declared by hand are
			// released too: for outlets "b" and "a" with "a" declared in the user file, both are
			// disposed but only "b" gets a generated property.
			var releaseOutlets = CreateReleaseOutletsMethod (outlets);

			foreach (var existing in outletsToDelete) {
				// Matching is by Objective-C name against the outlet names passed in.
				outlets.RemoveAll (o => o.Item2 == existing.GetObjCName ());

				// If the property is in the designer file, we're modifying existing and we need to carry over anything we don't know about
				if (existing.IsInDesignerFile ()) {
					// The type-system region of the old declaration locates its syntax node in the
					// freshly parsed designer text.
					var declarationNode = existingFile.GetNodeContaining (existing.Region.Begin, existing.Region.End);
					if (declarationNode is EntityDeclaration) {
						// A clone is attached because the found node still belongs to
						// existingFile.
						var declaration = (EntityDeclaration)declarationNode.Clone ();

						designerClassDeclaration.Members.Add (declaration);
					}
				}
			}

			//Create a property declaration/headers for each outlet
			designerClassDeclaration.Members.AddRange (CreateOutletDeclarations (builder, outlets));

			var actions = actionsEnumerable.ToList ();
			var actionsToDelete = TypeDefinition.GetActions ().Where (p => !(p.IsDesignerGenerated () && p.IsInDesignerFile ())).ToArray ();

			foreach (var existing in actionsToDelete) {
				actions.RemoveAll (o => o.Item2 == existing.GetObjCName ());

				// If the property is in the designer file, we're modifying existing and we need to carry over anything we don't know about
				if (existing.IsInDesignerFile ()) {
					// Actions can be partial methods with several parts, so the region is taken
					// from the part that sits in the designer file.
					var existingActionPart = existing.Parts.First (p => p.IsInDesignerFile ());
					var declarationNode = existingFile.GetNodeContaining (existingActionPart.Region.Begin, existingActionPart.Region.End);
					if (declarationNode is EntityDeclaration) {
						designerClassDeclaration.Members.Add((EntityDeclaration)declarationNode.Clone ());
					}
				}
			}

			//Create a method declaration for the actions and add them to the class declaration
			actions.Sort ((left, right) => left.Item2.CompareTo (right.Item2));
			// Actions follow outlets in the class body, and ReleaseDesignerOutlets is added last.
			designerClassDeclaration.Members.AddRange (CreateActionDeclarations (compilation, builder, actions));

			designerClassDeclaration.Members.Add (releaseOutlets);

			var designerNamespace = new NamespaceDeclaration (TypeDefinition.Namespace);

			//Add the class declaration to the namespace declaration
			designerNamespace.AddChild (designerClassDeclaration, SyntaxTree.MemberRole);

			//Add the namespace as a child of the file
			file.AddChild (designerNamespace, SyntaxTree.MemberRole);

			var text = FormatFile (file);

			ServiceProvider.SaveFile (designerFile, text);
		}

		string FormatFile (SyntaxTree file)
		{
			// Mono formatting style with auto and simple properties forced onto one line, so each
			// outlet renders as a single-line auto-property.
			CSharpFormattingOptions policy = FormattingOptionsFactory.CreateMono ();
			policy.AutoPropertyFormatting = PropertyFormatting.ForceOneLine;
			policy.SimplePropertyFormatting = PropertyFormatting.ForceOneLine;
			var formatter = new CSharpFormatter (policy, null) {
				FormattingMode = FormattingMode.Intrusive
			};
			// The tree is turned to text first and the formatter then reflows that text
			// intrusively.
			return formatter.Format (file.ToString ());
		}

		static void AddUsingStatements (SyntaxTree file, ICompilation compilation, IEnumerable<UsingDeclaration> existingNamespaces)
		{
			// The same comparer both removes duplicates and orders the result, so a user's using
			// that matches a standard one appears only once.
			var usingComparer = new TypeSystemExtensions.UsingDeclarationComparer ();
			UsingDeclaration[] usings =
				GenerateUsingStatements (compilation)
					.Concat (existingNamespaces)
					.Distinct (usingComparer)
					.OrderBy (t => t, usingComparer)
					.ToArray ();

			foreach (UsingDeclaration usingData in usings) {
				// Fresh declarations are created because the existing ones are nodes of the parsed
				// old file.
				var usingDeclaration = new UsingDeclaration (usingData.Namespace);
				file.AddChild (usingDeclaration, SyntaxTree.MemberRole);
			}
		}

		static TypeSystemAstBuilder CreateAstBuilder (ICompilation compilation, string currentNamespace)
		{
			var usings = GenerateUsingStatements (compilation);
			// Produces text such as one "using System;" line per namespace, ending with the type's
			// own namespace, which is parsed only to obtain a using scope.
			var usingsText = string.Join (Environment.NewLine, (usings.Concat (new[] { new UsingDeclaration (currentNamespace) }))
				.Select (s => s.ToString ()));
			var tree = new CSharpParser ().Parse (usingsText, "fakefile.cs");

			return CreateAstBuilder (compilation, tree);
		}

		public static TypeSystemAstBuilder CreateAstBuilder(ICompilation compilation, SyntaxTree  syntaxTree)
		{
			// Converting the tree to the type system and resolving its root using scope gives the
			// resolver the same view of names as code in that file.
			var unresolvedFile = syntaxTree.ToTypeSystem();
			var resolvedUsings = unresolvedFile.RootUsingScope.Resolve(compilation);

			var resolver = new ICSharpCode.NRefactory.CSharp.Resolver.CSharpResolver(compilation)
				.WithCurrentUsingScope(resolvedUsings);

			return new TypeSystemAstBuilder(resolver);
		}

		static void AddFileIsAutogeneratedComment (SyntaxTree file)
		{
			// Each comment is added as a separate single-line comment node at the top of the file.
			file.AddChild (new Comment (" WARNING", CommentType.SingleLine), SyntaxTree.MemberRole);
			file.AddChild (new Comment ("", CommentType.SingleLine), SyntaxTree.MemberRole);
			file.AddChild (new Comment (" This file has been generated automatically by Xamarin Studio from the outlets and", CommentType.SingleLine), SyntaxTree.MemberRole);
			file.AddChild (new Comment (" actions declared in your storyboard file.", CommentType.SingleLine), SyntaxTree.MemberRole);
			file.AddChild (new Comment (" Manual changes to this file will not be maintained.", CommentType.SingleLine), SyntaxTree.MemberRole);
			file.AddChild (new Comment ("", CommentType.SingleLine), SyntaxTree.MemberRole);
		}

		static UsingDeclaration[] GenerateUsingStatements (ICompilation compilation)
		{
			// The classic assembly selects the prefixed namespaces, for example "MonoTouch.UIKit"
			// instead of "UIKit".
			string foundationNamespace = compilation.HasMonoTouchAssembly () ? "MonoTouch.Foundation" : "Foundation";
			string uiKitNamespace = compilation.HasMonoTouchAssembly () ? "MonoTouch.UIKit" : "UIKit";
			return new[] { new UsingDeclaration ("System"), new UsingDeclaration (foundationNamespace), new UsingDeclaration (uiKitNamespace),
				new UsingDeclaration ("System.CodeDom.Compiler") };
		}

		/// <summary>
		/// True when no property of that name exists or it has no file; otherwise true only when
		/// its file ends with ".designer" plus its extension, ignoring case, so "Foo.designer.cs"
		/// qualifies and "Foo.cs" does not.
		/// </summary>
		public bool CanGenerateOutletWithName (string propertyName)
		{
			 var property = TypeDefinition.GetProperties (t => t.Name == propertyName).FirstOrDefault ();

			if (property == null || property.BodyRegion.FileName == null)
				return true;

			var propertyFile = property.BodyRegion.FileName;
			var extension = Path.GetExtension (propertyFile);
			return !string.IsNullOrEmpty (extension) && propertyFile.EndsWith (".designer" + extension, StringComparison.OrdinalIgnoreCase);
		}

		TypeDeclaration CreateDesignerTypeDeclaration (TypeSystemAstBuilder builder)
		{
			return CreateDesignerTypeDeclaration (builder, TypeDefinition.Name, TypeDefinition.GetObjCName (), TypeDefinition.Compilation);
		}

		static TypeDeclaration CreateDesignerTypeDeclaration (TypeSystemAstBuilder builder, string csharpName, string objCName, ICompilation compilation)
		{
			// The compilation supplies the name of the register attribute type to emit.
			var typeDeclaration = new TypeDeclaration {
				ClassType = ClassType.Class,
				Name = csharpName,
				Modifiers = Modifiers.Partial
			};

			var registerAttributeType = compilation.GetRegisterAttributeTypeName ();
			// The Register attribute carries the Objective-C name as its single string argument.
			var registerAttribute = new Attribute {Type = builder.ConvertAttributeType (registerAttributeType) };
			registerAttribute.Arguments.Add (new PrimitiveExpression (objCName));
			var attributeSection = new AttributeSection ();
			attributeSection.Attributes.Add (registerAttribute);
			typeDeclaration.Attributes.Add (attributeSection);

			return typeDeclaration;
		}

		/// <summary>
		/// Returns the user file first, with the handle constructor and the base type list, and the
		/// generated designer file second, whose partial class has only the Register attribute.
		/// </summary>
		public static Tuple<SyntaxTree, SyntaxTree> CreateNewType (ICompilation compilation, string defaultNamespace, string csharpName, string objCName, IType baseType)
		{
			SyntaxTree file = new SyntaxTree ();
			AddUsingStatements (file, compilation, Enumerable.Empty<UsingDeclaration> ());

			var builder = CreateAstBuilder (compilation, defaultNamespace);

			var type = new TypeDeclaration {
				ClassType = ClassType.Class,
				Name = csharpName,
				Modifiers = Modifiers.Partial
			};

			type.Members.Add (CreateDefaultIntPtrConstructor (builder));

			// With a null base type the class is declared without a base list.
			if (baseType != null) {
				type.BaseTypes.Add (builder.ConvertType (baseType));
			}

			var ns = new NamespaceDeclaration (defaultNamespace);
			ns.AddChild (type, SyntaxTree.MemberRole);
			file.AddChild (ns, SyntaxTree.MemberRole);

			SyntaxTree designerFile = new SyntaxTree ();
			AddFileIsAutogeneratedComment (designerFile);
			AddUsingStatements (designerFile, compilation, Enumerable.Empty<UsingDeclaration> ());

			type = CreateDesignerTypeDeclaration (builder, csharpName, objCName, compilation);

			ns = new NamespaceDeclaration (defaultNamespace);
			ns.AddChild (type, SyntaxTree.MemberRole);
			designerFile.AddChild (ns, SyntaxTree.MemberRole);

			return Tuple.Create (file, designerFile);
		}

		static ConstructorDeclaration CreateDefaultIntPtrConstructor (TypeSystemAstBuilder builder)
		{
			// The constructor takes one IntPtr named "handle" and passes it on through its
			// initializer.
			var handleParam = new ParameterDeclaration (builder.ConvertType (TypeSystemExtensions.IntPtr), "handle", ParameterModifier.None);

			var constructor = new ConstructorDeclaration {
				Body = new BlockStatement (),
				Modifiers = Modifiers.Public
			};
			constructor.Parameters.Add (handleParam);

			constructor.Initializer = new ConstructorInitializer ();
			constructor.Initializer.Arguments.Add (new IdentifierExpression (handleParam.Name));

			return constructor;
		}

		static IEnumerable<EntityDeclaration> CreateOutletDeclarations (TypeSystemAstBuilder builder, IEnumerable<Tuple<ITypeInfo, string>> outlets)
		{
			var result = new List<EntityDeclaration> ();

			foreach (var outlet in outlets) {
				var compilation = outlet.Item1.TypeDefinition.Compilation;

				// With no modifiers and empty accessors the property prints as a private
				// auto-property.
				var propertyDeclaration = new PropertyDeclaration {
					Getter = new Accessor (),
					Setter = new Accessor (),
					Modifiers = Modifiers.None,
					Name = outlet.Item2,
					ReturnType = builder.ConvertType (outlet.Item1.TypeDefinition.FullTypeName)
				};

				// Each outlet gets its outlet attribute and a GeneratedCode("iOS Designer", "1.0")
				// attribute, each in its own attribute section.
				var generatedCodeAttribute = new Attribute { Type = builder.ConvertAttributeType (TypeSystemExtensions.GeneratedCodeAttribute) };
				generatedCodeAttribute.Arguments.Add (new PrimitiveExpression ("iOS Designer"));
				generatedCodeAttribute.Arguments.Add (new PrimitiveExpression ("1.0"));

				var outletAttribute = new Attribute { Type = builder.ConvertAttributeType (compilation.GetOutletAttributeTypeName ()) };

				foreach (var attr in new[] { outletAttribute, generatedCodeAttribute }) {
					var attributeSection = new AttributeSection ();
					attributeSection.Attributes.Add (attr);
					propertyDeclaration.Attributes.Add (attributeSection);
				}

				result.Add (propertyDeclaration);
			}

			return result.ToArray ();
		}

		public static IEnumerable<MethodDeclaration> CreateActionDeclarations (ICompilation compilation, TypeSystemAstBuilder builder, IEnumerable<Tuple<ITypeInfo, string>> actions, bool addAttributes = true)
		{
			var result = new List<MethodDeclaration> ();

			foreach (var action in actions) {

				var actionDeclaration = new MethodDeclaration {
					Modifiers = Modifiers.Partial,
					Name = action.Item2.Replace (":", ""),
					ReturnType = new PrimitiveType ("void")
				};

				// A trailing colon means the selector takes an argument, so a "sender" parameter
				// of the action's type is added; "refresh" gets no parameter.
				if (action.Item2.EndsWith (":")) {
					actionDeclaration.Parameters.Add (new ParameterDeclaration () { Name = "sender", Type = builder.ConvertType (action.Item1.TypeDefinition.FullTypeName) });
				}

				// When false, bare partial method declarations are produced with no attributes.
				if (addAttributes) {
					var generatedCodeAttribute = new Attribute { Type = builder.ConvertAttributeType (TypeSystemExtensions.GeneratedCodeAttribute) };
					generatedCodeAttribute.Arguments.Add (new PrimitiveExpression ("iOS Designer"));
					generatedCodeAttribute.Arguments.Add (new PrimitiveExpression ("1.0"));

					var actionAttribute = new Attribute { Type = builder.ConvertAttributeType (compilation.GetActionAttributeTypeName ()) };
					// The action attribute keeps the full selector, colons included, unlike the
					// method name.
					actionAttribute.Arguments.Add (new PrimitiveExpression (action.Item2));

					foreach (var attr in new[] { actionAttribute, generatedCodeAttribute }) {
						var attributeSection = new AttributeSection ();
						attributeSection.Attributes.Add (attr);
						actionDeclaration.Attributes.Add (attributeSection);
					}
				}

				result.Add (actionDeclaration);
			}

			return result.ToArray ();
		}

		static MethodDeclaration CreateReleaseOutletsMethod (IEnumerable<Tuple<ITypeInfo, string>> outlets)
		{
			var outlet = new MethodDeclaration {
				Name = "ReleaseDesignerOutlets",
				ReturnType = new PrimitiveType ("void")
			};

			outlet.Body = new BlockStatement ();

			// Each outlet gets "if (name != null) { name.Dispose (); name = null; }", in the order
			// of the list passed in.
			foreach (var outletInfo in outlets) {
				var ifStatement = new IfElseStatement {
					Condition = new BinaryOperatorExpression (new IdentifierExpression (outletInfo.Item2), BinaryOperatorType.InEquality, new PrimitiveExpression(null))
				};
				var ifBlock = new BlockStatement ();
				ifBlock.Add (new InvocationExpression (new MemberReferenceExpression (new IdentifierExpression (outletInfo.Item2), "Dispose")));
				ifBlock.Add (new AssignmentExpression (new IdentifierExpression (outletInfo.Item2), new PrimitiveExpression (null)));
				ifStatement.TrueStatement = ifBlock;

				outlet.Body.Statements.Add (ifStatement);
			}

			return outlet;
		}

		public IMethodInfo[] FindEligibleHandlers (ITypeDefinition sender)
		{
			HashSet<IMethodInfo> methods = new HashSet<IMethodInfo>();
			// Actions are gathered from the type itself and from each of its base type
			// definitions.
			foreach (var baseType in TypeDefinition.GetAllBaseTypeDefinitions()) {
				foreach (var method in baseType.GetActions()) {
					//If this is an action, and has no parameters or a single sender parameter that is of a type that our sender inherits, it's eligible
					if (method.Parameters.Count == 0 || (sender != null && method.Parameters.Count == 1 && sender.IsDerivedFrom(method.Parameters[0].Type.GetDefinition ()))) {
						methods.Add (new SimpleMethodInfo (method));
					}
				}
			}

			return methods.ToArray ();
		}

		public virtual IMethodInfo FindHandlerBySelector (string sel)
		{
			// The first action whose Objective-C selector equals sel wins, so the enumeration
			// order of the base type definitions decides between matches.
			var method = TypeDefinition.GetAllBaseTypeDefinitions ().SelectMany (s => s.GetActions ()).FirstOrDefault (m => m.GetObjCName() == sel);

			return method == null ? null : new SimpleMethodInfo (method);
		}

		public virtual IMethodInfo FindHandlerByMethodName (string methodName)
		{
			// Matches on the C# method name, not the selector, so "buttonTapped" finds the action
			// whose selector is "buttonTapped:".
			var method = TypeDefinition.GetAllBaseTypeDefinitions ().SelectMany (s => s.GetActions ()).FirstOrDefault (m => m.Name == methodName);

			return method == null ? null : new SimpleMethodInfo (method);
		}
	}
}
