/*
 * Carries one screen's id, argument array, two flags and an optional Action.
 */
using System;

namespace pellanix.ui {

	public class UIWindowState {
		public UISettings.UIViewID id;
		public object[] data;
		public bool needTransform;
		public bool active = true;
		public Action onComplate = null;
	}
}
