public class DLScoreModel : ScoreModel {
	private static readonly int POINTS_PER_CRED = 100;
	private static readonly int MAX_STARS = 5;

	private MySilverStarsModel m_silverStarsModel;
	private int m_highestLevel = 1;

	public int Points { get; set; }

	public int Stars { get; set; }

	public int CredAwarded { get; private set; }

	public int HighestLevel {
		get { return m_highestLevel; }
		set { m_highestLevel = value; }
	}

	public void InitWith(MySilverStarsModel silverStarsModel) {
		m_silverStarsModel = silverStarsModel;
	}

	// one star per level reached; one cred per POINTS_PER_CRED points, added to the player's silver stars
	public void AwardCred() {
		Stars = UnityEngine.Mathf.Clamp(m_highestLevel, 0, MAX_STARS);
		CredAwarded = Points / POINTS_PER_CRED;
		if (CredAwarded > 0 && m_silverStarsModel != null) {
			m_silverStarsModel.AddQty(CredAwarded);
		}
	}
}
