/*
 * Genre cell presenter: Bind wires the button, Go shows the genre name, and a click calls
 * FilterByGenre on the genre. Unbind clears the delegate before it deletes the view.
 */
using UnityEngine;

public class SongStoreGenreCellPresenter : MBGenericViewComponentPresenter<GenreModel,SongStoreGenreCellView> {

	public override void Bind() {
		m_view.Button.SetValueChangedDelegate(OnClick);
	}
	
	public override void Go() {
		GenreModel model = Model;
		
		m_view.GenreNameLabel.Text = model.GenreName;
	}
	
	public override void Unbind() {
		m_view.Button.SetValueChangedDelegate(null);
		m_view.Delete();
	}
	
	private void OnClick(IUIObject obj) {
		Model.FilterByGenre();
	}

}
