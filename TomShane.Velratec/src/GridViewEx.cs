using DevExpress.XtraGrid.Views.Grid;

namespace TomShane.Velratec
{
	/// <summary>
	/// A grid view that keeps its state (the expanded groups) in ViewState, so that LayoutData can save and restore it.
	/// </summary>
	class GridViewEx : GridView
	{
		private GridViewState viewState;

		public GridViewEx()
		{
			// This is created here so ViewState is never null, even before any state is loaded.
			this.viewState = new GridViewState(this);
		}

		public GridViewState ViewState
		{
			get { return this.viewState; }
		}

		public void LoadViewState(GridViewRowInfoCollection state)
		{
			this.viewState.LoadState(state);
		}
	}
}
