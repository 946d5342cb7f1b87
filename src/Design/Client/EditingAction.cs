/*
 * Actions started on a designer item from the surface. EditText overlays a text entry on the
 * item's area and commits the edited property inside a session update when Return, Escape or focus
 * loss ends editing. AddHandler builds an event handler name and selector, and asks the IDE to
 * show it in the user's target type. It stores the action on the item only once the IDE reports
 * that it was used.
 */
using System;
using MonoTouch.Design.SourceGeneration;
using Xamarin.Designer;
using System.Linq;
using Xwt;
using Xwt.Drawing;

using Alignment = Xwt.Alignment;

namespace MonoTouch.Design.Client
{
	public abstract class EditingAction
	{
		public abstract void Activate (IPhoneDesignerSurface surface, IPhoneDesignerItem item);

		public class EditText : EditingAction
		{
			static readonly Font defaultFont = Font.FromName ("Helvetica 17");

			TextEntry entry;
			Widget child;
			IPhoneDesignerSurface currentSurface;
			IPhoneDesignerItem currentItem;
			string initialValue;

			public Font Font { get; set; }

			public Alignment VerticalAlignment { get; set; }

			public string TextProperty { get; set; }

			public Action<IPhoneDesignerItem> PreCommitAction { get; set; }

			/// <summary>
			/// TextAlignment and Multiline forward to the entry created in the constructor, so both
			/// can be set before Activate.
			/// </summary>
			public Alignment TextAlignment {
				get { return entry.TextAlignment; }
				set {
					entry.TextAlignment = value;
				}
			}

			public bool Multiline {
				get { return entry.MultiLine; }
				set {
					entry.MultiLine = value;
				}
			}

			public EditText ()
			{
				VerticalAlignment = Alignment.Center;

				entry = new TextEntry ();
				entry.ShowFrame = false;

				entry.KeyReleased += (object sender, KeyEventArgs args) => {
					// Escape puts the initial text back first, so ending the edit commits
					// nothing.
					if (args.Key == Key.Escape)
						entry.Text = initialValue;
					if (args.Key == Key.Return || args.Key == Key.Escape) {
						this.EndEditing ();
					}
				};

				entry.LostFocus += (a, b) => EndEditing ();
			}

			public override void Activate (IPhoneDesignerSurface surface, IPhoneDesignerItem item)
			{
				this.currentSurface = surface;
				this.currentItem = item;
				entry.Text = initialValue = item.GetPropertyValue (TextProperty);
				entry.Font = this.Font ?? defaultFont;

				this.child = this.entry;

				// For Start or End, an expanding empty box on the far side pushes the entry to
				// that edge; Center uses the entry on its own.
				if (this.VerticalAlignment != Alignment.Center) {
					var box = new VBox ();
					if (this.VerticalAlignment == Alignment.End)
						box.PackStart (new HBox (), true);
					box.PackStart (this.entry);
					if (this.VerticalAlignment == Alignment.Start)
						box.PackStart (new HBox (), true);
					this.child = box;
				}

				// Surface key handling is suspended while the entry is open and is restored in
				// EndEditing.
				surface.IgnoreKeyEvents = true;
				surface.AddChild (child, surface.WorldToWindowRect (item.Allocation));
				entry.SetFocus ();
			}

			void EndEditing ()
			{
				// Both the key handler and focus loss can reach this method; once the item has
				// been cleared, any further call returns at once.
				if (currentItem == null)
					return;

				if (entry.Text != initialValue) {
					currentItem.Session.BeginUpdates ();

					try {
						if (PreCommitAction != null)
							PreCommitAction (currentItem);
						currentItem.SetPropertyValue (TextProperty, entry.Text);
						currentItem.Session.CommitUpdates ();
					} catch (Exception e) {
						LoggingService.LogError ("Error setting '{0}' property: {1}", TextProperty, e);
						// Any failure in the pre-commit action or the setter is logged, and the
						// whole update batch is rolled back.
						currentItem.Session.RollbackUpdates (false);
					}
				}
				
				this.currentItem = null;
				currentSurface.IgnoreKeyEvents = false;
				currentSurface.RemoveChild (this.child);
				this.child = null;
				currentSurface = null;
			}
		}

		public class AddHandler : EditingAction
		{
			public AddHandler ()
			{
			}

			public string ActionEvent { get; set; }

			public override void Activate (IPhoneDesignerSurface surface, IPhoneDesignerItem item)
			{
				var sourceType = item.GetTypeInfo ();
				var dc = item.Model as ModelObjectWithConnections;
				// Nothing happens unless the item has an outlet destination whose type is a user
				// type.
				if (dc == null || dc.GetOutletDestination () == null)
					return;

				var targetType = dc.GetOutletDestination ().GetTypeInfo (surface.Session);
				if (sourceType == null || targetType == null || !targetType.IsUserType)
					return;

				var name = item.GetPropertyValue ("name-outlet");
				if (string.IsNullOrEmpty (name))
					name = item.ClassDescriptor.Name + item.Id;
				
				// The event name in Pascal case, or "Activated" when that is null, is appended
				// after an underscore.
				name = name + "_" + (ActionEvent.ToPascalCase () ?? "Activated");

				var value = new MethodValue { CliName = name, SourceId = item.Id };
				var eligibleHandlers = targetType.FindEligibleHandlers (sourceType.TypeDefinition) ?? Enumerable.Empty<IMethodInfo> ();
				var existingVariants = eligibleHandlers.Where (d => d.CliName == value.CliName).ToArray ();
				
				// A new handler gets the CLI name with a trailing colon as its selector, while an
				// existing handler of the same name keeps its selector.
				if (existingVariants.Length == 0)
					value.ObjCName = value.CliName + ":";
				else 
					value.ObjCName = existingVariants.FirstOrDefault ().ObjCName;

				// The continuation runs on the UI task scheduler and stores the action under
				// "action", or "<event>-action" when an event is set, only if the IDE result is
				// true.
				surface.Session.Ide.DisplayAction (sourceType, targetType, value)
					.ContinueWith (t => {
					try {
						// don't add stuff if they didn't use it
						if (t.Result)
							item.SetPropertyValue ((ActionEvent == null ? "action" : ActionEvent + "-action"), DesignerObjectHelper.Serialize<MethodValue[]>(new [] { value }));
					} catch (Exception e) {
						LoggingService.LogError ("Error in DisplayAction:", e);
					}
				}, Application.UITaskScheduler);
			}
		}
	}
}
