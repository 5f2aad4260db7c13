/*
 * Accepts a song pack whose one-based GenreID matches the filter's genre: GenreID 1 reads
 * GENRES[0].
 */
using System;

public class SongPackGenreFilter : TTFilter<SongPackModel> {
	
	private GenreModel m_genre;
	
	public SongPackGenreFilter(GenreModel genre) {
		m_genre = genre;
	}
	
	public bool Accept(SongPackModel songPack) {
		GenreModel smGenre = GenreModel.GENRES[songPack.GenreID - 1];
		
		return m_genre.Equals(smGenre);
	}
	
}
