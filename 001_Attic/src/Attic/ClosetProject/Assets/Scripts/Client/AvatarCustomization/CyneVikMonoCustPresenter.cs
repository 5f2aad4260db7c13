/// <summary>
/// Screen-level presenter that owns five option presenters assigned in the inspector, one each for
/// body, skin, head, hair and hair colour. InitWith starts it on a model through GoWith. Go passes
/// that same model and this presenter to each child's InitWith in that order, so all rows share one
/// model and react to its ConfigUpdated event. Bind does nothing here. Unbind unbinds every child,
/// which detaches their handlers and releases their views, and then releases this presenter's own
/// view. The properties just expose the child presenters.
/// </summary>
public class CyneVikMonoCustPresenter : MBGenericViewComponentPresenter<CyneVikModel, CyneVikCustView>, CyneVikCustPresenter {
	public CyneVikCustBodyOptionsPresenter m_bodyOptionsPresenter;
	public CyneVikCustSkinOptionsPresenter m_skinOptionsPresenter;
	public CyneVikCustHeadOptionsPresenter m_headOptionsPresenter;
	public CyneVikCustHairOptionsPresenter m_hairOptionsPresenter;
	public CyneVikCustHairColorOptionsPresenter m_hairColorOptionsPresenter;

	public CyneVikCustBodyOptionsPresenter BodyOptions { get { 
			return m_bodyOptionsPresenter; 
		} 
	}

	public CyneVikCustSkinOptionsPresenter SkinOptions { get {
			return m_skinOptionsPresenter;
		}
	}

	public CyneVikCustHeadOptionsPresenter HeadOptions { get { 
			return m_headOptionsPresenter; 
		} 
	}

	public CyneVikCustHairOptionsPresenter HairOptions { get { 
			return m_hairOptionsPresenter; 
		} 
	}

	public CyneVikCustHairColorOptionsPresenter HairColorOptions { get { 
			return m_hairColorOptionsPresenter; 
		} 
	}

	public void InitWith(CyneVikModel model) {
		GoWith(model);
	}

	public override void Bind() {
	}

	public override void Go() {
		m_bodyOptionsPresenter.InitWith(Model, this);
		m_skinOptionsPresenter.InitWith(Model, this);
		m_headOptionsPresenter.InitWith(Model, this);
		m_hairOptionsPresenter.InitWith(Model, this);
		m_hairColorOptionsPresenter.InitWith(Model, this);
	}

	public override void Unbind() {
		m_bodyOptionsPresenter.Unbind();
		m_skinOptionsPresenter.Unbind();
		m_headOptionsPresenter.Unbind();
		m_hairOptionsPresenter.Unbind();
		m_hairColorOptionsPresenter.Unbind();
		View.Release();
	}
}
