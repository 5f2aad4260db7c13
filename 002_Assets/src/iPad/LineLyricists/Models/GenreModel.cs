/*
 * A genre with a display name and an id, plus a fixed list of seven genres. Equality and hashing
 * use the id alone. A genre can dispatch itself as a filter notification or wrap itself as a song
 * pack filter.
 */
using UnityEngine;

public class GenreModel : Model
{
	public static GenreModel[] GENRES = new GenreModel[]{new GenreModel("Rock", "rock"), new GenreModel("Alt", "alt"), new GenreModel("Pop", "pop"), new GenreModel("Hip Hop", "hip_hop"), new GenreModel("Classic", "classic"), new GenreModel("World", "world"), new GenreModel("Other", "other")};
	
	public string GenreName { get; set; }
	public string GenreId { get; set; }
	
	public GenreModel(string name, string id)
	{
		GenreName = name;
		GenreId = id;
	}
	
	/// <summary>
	/// Two instances with the same id are equal even if their names differ. A null or non-genre
	/// argument returns false.
	/// </summary>
	public override bool Equals(object o)
	{
		if (o == this) return true;
		if (!(o is GenreModel)) return false;
		return (o as GenreModel).GenreId == GenreId;
	}
	
	public override int GetHashCode() {
		return GenreId.GetHashCode();
	}
	
	public void FilterByGenre()
	{
		NotificationBus.Get.Dispatch<GenreNotifications>( GenreNotifications.FILTER, this );
	}
	
	public TTFilter<SongPackModel> AsSongPackFilter()
	{
		return new SongPackGenreFilter(this);
	}
}
