/*
 * Describes one screen's display settings. Unset fields take each enum's 0 member: Nune, Fixed,
 * DoNothing and Normal. colliderType instead starts at SemiTransparent, isTrack at true and
 * siblingNum at 1.
 */
namespace pellanix.ui {

	public class UIViewData {
		/// <summary>
		/// 窗口ID
		/// </summary>
		public UISettings.UIViewID id;
		/// <summary>
		/// 窗口类型
		/// </summary>
		public UISettings.UIViewType type;
		/// <summary>
		/// 显示模式
		/// </summary>
		public UISettings.UIViewShowMode showMode;

		/// <summary>
		/// 碰撞框模式
		/// </summary>
		public UISettings.UIWindowColliderMode colliderMode;

		public bool isTrack = true;

		/// <summary>
		/// 碰撞框类型
		/// </summary>
		public UISettings.UIWindowColliderType colliderType = UISettings.UIWindowColliderType.SemiTransparent;

		public float siblingNum = 1;
	}
}
