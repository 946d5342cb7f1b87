using System;
using System.Linq;
using MonoTouch.Design.Client;
using Xwt;
using Xunit;

namespace MonoTouch.Design.Tests
{
	public class EditingActionTests
	{
		static TextEntry Entry (IPhoneDesignerSurface surface)
		{
			return surface.ChildWidgets.Keys.OfType<TextEntry> ().Single ();
		}

		[Fact]
		public void EditTextCommitsOnEnterAndLeavesOnEscape ()
		{
			var session = Sample.Open ();
			var surface = new IPhoneDesignerSurface (session);
			var button = session.Find<IPhoneDesignerItem> ("b1");
			var edit = new EditingAction.EditText { TextProperty = "title" };

			edit.Activate (surface, button);
			Assert.True (surface.IgnoreKeyEvents);
			Entry (surface).Text = "Start";
			Entry (surface).OnKeyReleased (new KeyEventArgs (Key.Return));
			Assert.Equal ("Start", button.GetPropertyValue ("title"));
			Assert.Empty (surface.ChildWidgets);
			Assert.False (surface.IgnoreKeyEvents);

			edit.Activate (surface, button);
			Assert.Equal ("Start", Entry (surface).Text);
			Entry (surface).Text = "Stop";
			Entry (surface).OnKeyReleased (new KeyEventArgs (Key.Escape));
			Assert.Equal ("Start", button.GetPropertyValue ("title"));
			Assert.Empty (surface.ChildWidgets);
		}

		[Fact]
		public void EditTextRollsBackAFailedCommit ()
		{
			var session = Sample.Open ();
			var surface = new IPhoneDesignerSurface (session);
			var button = session.Find<IPhoneDesignerItem> ("b1");
			var edit = new EditingAction.EditText {
				TextProperty = "title",
				PreCommitAction = item => { item.SetPropertyValue ("userLabel", null); throw new InvalidOperationException (); },
				VerticalAlignment = Alignment.End,
			};
			edit.Activate (surface, button);
			Assert.IsType<VBox> (surface.ChildWidgets.Keys.Single ());
			var entry = (TextEntry) ((VBox) surface.ChildWidgets.Keys.Single ()).Children [1];
			entry.Text = "Changed";
			entry.OnLostFocus ();
			Assert.Null (button.GetPropertyValue ("title"));
			Assert.Equal ("Go", button.GetPropertyValue ("userLabel"));
			Assert.Empty (surface.ChildWidgets);
		}

		[Fact]
		public void AddHandlerHandsTheMethodToTheHost ()
		{
			var ide = new TestIde ();
			var session = Sample.Open (ide);
			var surface = new IPhoneDesignerSurface (session);
			var button = session.Find<IPhoneDesignerItem> ("b1");

			new EditingAction.AddHandler { ActionEvent = "touchUpInside" }.Activate (surface, button);
			Assert.Equal ("UIButtonb1_TouchUpInside", ide.Displayed.CliName);
			Assert.Equal ("UIButtonb1_TouchUpInside:", ide.Displayed.ObjCName);
			Assert.Equal ("b1", ide.Displayed.SourceId);
			Assert.Contains ("UIButtonb1_TouchUpInside:", button.GetPropertyValue ("touchUpInside-action"));

			ide.Keep = false;
			button.SetPropertyValue ("name-outlet", "goButton");
			new EditingAction.AddHandler ().Activate (surface, button);
			Assert.Equal ("goButton_Activated", ide.Displayed.CliName);
			Assert.Null (button.GetPropertyValue ("action"));

			new EditingAction.AddHandler ().Activate (surface, session.Find<IPhoneDesignerItem> ("g1"));
			Assert.Equal ("g1", ide.Displayed.SourceId);
		}
	}
}
