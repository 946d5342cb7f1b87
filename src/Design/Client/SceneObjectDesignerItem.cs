/*
 * Designer item for objects shown in a scene's dock. Placeholders cannot be copied or deleted, and
 * a custom display name can override the inherited one. The dock icon is resolved and scaled on
 * first use. The class descriptor is looked up from the SDK the first time it is requested and
 * then kept in the base property.
 */
using MonoTouch.Design.SourceGeneration;
using Xamarin.Designer;

namespace MonoTouch.Design.Client
{
	public class SceneObjectDesignerItem : IPhoneDesignerItem
	{
		Xwt.Drawing.Image dockImage;
		string customDisplayName;

		public override bool CanCopy { get { return !IsPlaceholder; } }

		public override bool CanDelete { get { return !IsPlaceholder; } }

		public Xwt.Rectangle DockFrame { get; set; }

		public override string DisplayName {
			get {
				return customDisplayName ?? base.DisplayName;
			}
		}

		public Xwt.Drawing.Image DockImage {
			get {
				// The icon is cached after the first lookup and sized to DockFrame as it was at
				// that moment; a later DockFrame change does not rescale it unless the setter
				// resets the cache to null.
				if (dockImage == null) {
					var po = Model as ProxiedUiKitObject;

					// try finding a specific icon for the type
					if (po == null || (dockImage = IosSdkTarget.GetIconForClass (po.ClassName, false)) == null) {
						// When there is no class-specific icon, the first responder placeholder
						// gets its own image and everything else gets the generic object image.
						if (Model is Placeholder && ((Placeholder)Model).PlaceholderIdentifier == "IBFirstResponder")
							dockImage = Session.SdkTarget.GetImage (IosSdkTarget.SdkImages.FirstResponder);
						else
							dockImage = Session.SdkTarget.GetImage (IosSdkTarget.SdkImages.GenericObject);
					}

					if (dockImage != null)
						dockImage = dockImage.WithBoxSize (DockFrame.Width, DockFrame.Height);
				}

				return dockImage;
			}
			set {
				dockImage = value;
			}
		}

		public override Xamarin.Designer.IClassDescriptor ClassDescriptor {
			get {
				var obj = Model as ModelObjectWithConnections;
				if (base.ClassDescriptor != null || obj == null)
					return base.ClassDescriptor;

				var po = Model as ProxiedUiKitObject;
				// Models without a UIKit proxy are described as NSObject, and the stored custom
				// class is passed along.
				var classNames = po == null ? new[] { "NSObject" } : po.ClassHierarchy;
				this.ClassDescriptor = (Xamarin.Designer.IClassDescriptor)Session.SdkTarget
					.GetClassDescriptor (
				        classNames,
				        this.GetTypeInfo (),
				        true,
				        obj.CustomClass);

				return base.ClassDescriptor; 
			}
			protected set {
				base.ClassDescriptor = value;
			}
		}

		public SceneObjectDesignerItem (IPhoneDesignerSession session) : base (session)
		{
		}

		public void SetCustomDisplayName (string displayName)
		{
			customDisplayName = displayName;
		}
	}
}
