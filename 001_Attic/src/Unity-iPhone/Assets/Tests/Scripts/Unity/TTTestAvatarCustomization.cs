using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Play-mode test that drives the avatar model and the customization presenter together. Setup
/// seeds PlayerPrefs with a fixed female config and wires in fake toggle views. Every expected
/// label, count and starting selection below follows from that seed and CyneVikTestConfiguration.
/// </summary>
public class TTTestAvatarCustomization : TTPlayModeTest
{
    private CyneVikCustView m_view;
    private TTMonoAvatarModel m_avatarModel;
    private CyneVikView m_avatarView;
    /// <summary>
    /// Holds the PlayerPrefs avatar config saved in setup so teardown can restore it. It stays null
    /// when no key existed, and teardown then deletes the key instead.
    /// </summary>
    private string m_realAvatarConfig;
    
    /// <summary>
    /// Runs the five tests in order. Each one reloads the model first, and its expectations are
    /// written against the seeded config, not against state left by the test before it. For
    /// example, the head test switches to the male body, yet the hair test still expects the
    /// femaleheadb hair list after its load.
    /// </summary>
    public override IEnumerator RunAll()
    {
        yield return StartCoroutine(RunAsyncTest(PresentsBodyOptions));
        yield return StartCoroutine(RunAsyncTest(PresentsSkinOptions));
        yield return StartCoroutine(RunAsyncTest(PresentsHeadOptions));
        yield return StartCoroutine(RunAsyncTest(PresentsHairOptions));
        yield return StartCoroutine(RunAsyncTest(PresentsHairColorOptions));
    }
 
    /// <summary>
    /// Checks the body options on the model, then that InitWith pushes them into the fake toggle
    /// and that the toggle starts on the seeded body (Female, index 1). Toggling to index 0 must
    /// then change both the toggle and the model config, with exactly one ConfigUpdated.
    /// </summary>
    private IEnumerator PresentsBodyOptions( TTAsyncTestResult result )
    {
        // Soft checks are combined with &=, which does not short-circuit on bool, so every check
        // still runs and reports after an earlier one fails.
        bool success = true;

        // Load the model
        yield return StartCoroutine(m_avatarModel.LoadCoroutine());

        // Ensure model has body options
        if ( !Assert( m_avatarModel.BodyOptions != null, "model should have body options" ) )
        {
            // Hard failures end the test at once, because the checks after them index into the
            // options array or dereference the view and would throw instead of reporting.
            result.Success = false;
            yield break;
        }
        // With two options, indices 0 and 1 are valid for the checks below.
        if ( !Matches( 2, m_avatarModel.BodyOptions.Length, "model should have 2 body options" ) )
        {
            result.Success = false;
            yield break;
        }
        // Order matters here: index 0 must be male and index 1 female, because the toggle index
        // used later (0 for Male) maps straight onto this order.
        success &= Matches( new CyneVikBodyType( "test_body_male" ), 
                            m_avatarModel.BodyOptions[0],
                            "model body [0] should be male" );
        success &= Matches( "Male", 
                            m_avatarModel.BodyOptions[0].DisplayName,
                            "model body [0] display name should be Male" );
        success &= Matches( new CyneVikBodyType( "test_body_female" ), 
                            m_avatarModel.BodyOptions[1],
                            "model body [1] should be female" );
        success &= Matches( "Female", 
                            m_avatarModel.BodyOptions[1].DisplayName,
                            "model body [1] display name should be Female" );

        // Init the presenter with the model
        m_view.CustomizationPresenter.InitWith( m_avatarModel );

        // Ensure it received the body options
        if ( !Assert( m_view.CustomizationPresenter.BodyOptions != null,
                      "presenter should have body options") )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has a fake options view
        if ( !Assert( m_view.CustomizationPresenter.BodyOptions.View != null, 
                      "presenter body options should have a view") )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has toggle buttons
        if ( !Assert( m_view.CustomizationPresenter.BodyOptions.View.ToggleButton != null,
                      "presenter body options view should have toggle buttons" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has 2 body options
        if ( !Matches( 2, m_view.CustomizationPresenter.BodyOptions.View.ToggleButton.NumStates,
                       "presenter body options view toggle buttons should have 2 state labels" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure the presenter received the config options
        success &= Matches( "Male", 
                            m_view.CustomizationPresenter.BodyOptions.View.ToggleButton.GetStateLabel(0),
                            "presenter body options [0] should display 'Male'" );
        success &= Matches( "Female", 
                            m_view.CustomizationPresenter.BodyOptions.View.ToggleButton.GetStateLabel(1),
                            "presenter body options [1] should display 'Female'" );

        // Ensure the presenter matches the configured value
        success &= Matches( "Female", 
                            m_view.CustomizationPresenter.BodyOptions.View.ToggleButton.CurStateLabel,
                            "after init, body options toggle should display configured value (female)" );
        
        /////////////////////////////////////////////////////
        // setup for event

        // Register to receive ConfigUpdated events from the 
        // model so we can check the counts
        AvatarConfigUpdateListener updateCnt = new AvatarConfigUpdateListener();
        // Subscribed only after InitWith, so any ConfigUpdated raised during init is not counted
        // and the count covers just the toggle. Each test uses a new listener, so listeners left
        // from earlier tests don't add to this count.
        m_avatarModel.ConfigUpdated += updateCnt.OnAvatarConfigUpdated;

        // Toggle the presenter buttons to male
        m_view.CustomizationPresenter.BodyOptions.View.ToggleButton.SetToggleState( 0, false );
        
        // The post-event checks run only after the model has raised ConfigUpdated or the 0.5 limit
        // in WaitForAvatarConfigUpdated has passed.
        yield return StartCoroutine( WaitForAvatarConfigUpdated() );
        
        /////////////////////////////////////////////////////
        // post event checks

        // Ensure only 1 update event was fired
        success &= Matches( 1, updateCnt.UpdateReceievedCnt,
                            "ConfigUpdated event should fire exactly once when body is toggled" );
        
        // Ensure the presenter reflects the change
        success &= Matches( "Male", 
                            m_view.CustomizationPresenter.BodyOptions.View.ToggleButton.CurStateLabel,
                            "after toggle, body options toggle should be Male" );
        
        // Ensure the model reflects the change
        success &= Matches( new CyneVikBodyType("test_body_male"),
                            m_avatarModel.Config.BodyType,
                            "after toggle, avatar model body type should be male" );
       
        // Reports false if any soft check above failed.
        result.Success = success;
    }
    
    /// <summary>
    /// Same pattern as the body test, for the five skin tones. The seed starts the toggle on Medium
    /// (index 2), and the test moves it to Darker (index 3).
    /// </summary>
    private IEnumerator PresentsSkinOptions( TTAsyncTestResult result )
    {
        bool success = true;
        
        // Load the model
        yield return StartCoroutine(m_avatarModel.LoadCoroutine());

        // Ensure model has skin options
        if ( !Assert( m_avatarModel.SkinOptions != null, "model should have skin options" ) )
        {
            result.Success = false;
            yield break;
        }
        // Five options, so the index checks below run from 0 to 4.
        if ( !Matches( 5, m_avatarModel.SkinOptions.Length, "model should have 5 skin options" ) )
        {
            result.Success = false;
            yield break;
        }
        // Options are expected in light-to-dark order, so index 3 is Darker when the toggle is set
        // later.
        success &= Matches( new CyneVikSkinType( "lightest" ), 
                            m_avatarModel.SkinOptions[0],
                            "model skin [0] should be lightest" );
        success &= Matches( "Lightest", 
                            m_avatarModel.SkinOptions[0].DisplayName,
                            "model skin [0] display name should be Light" );
        success &= Matches( new CyneVikSkinType( "lighter" ), 
                            m_avatarModel.SkinOptions[1],
                            "model skin [1] should be lighter" );
        success &= Matches( "Lighter", 
                            m_avatarModel.SkinOptions[1].DisplayName,
                            "model skin [1] display name should be Lighter" );
        success &= Matches( new CyneVikSkinType( "medium" ), 
                            m_avatarModel.SkinOptions[2],
                            "model skin [2] should be medium" );
        success &= Matches( "Medium", 
                            m_avatarModel.SkinOptions[2].DisplayName,
                            "model skin [2] display name should be Medium" );
        success &= Matches( new CyneVikSkinType( "darker" ), 
                            m_avatarModel.SkinOptions[3],
                            "model skin [3] should be darker" );
        success &= Matches( "Darker", 
                            m_avatarModel.SkinOptions[3].DisplayName,
                            "model skin [3] display name should be Darker" );
        success &= Matches( new CyneVikSkinType( "darkest" ), 
                            m_avatarModel.SkinOptions[4],
                            "model skin [4] should be darkest" );
        success &= Matches( "Darkest", 
                            m_avatarModel.SkinOptions[4].DisplayName,
                            "model skin [4] display name should be Darkest" );

        //
        // Presentation checks
        //

        // Init the presenter with the model
        m_view.CustomizationPresenter.InitWith( m_avatarModel );

        // Ensure it received the skin options
        if ( !Assert( m_view.CustomizationPresenter.SkinOptions != null,
                      "presenter should have skin options") )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has a fake options view
        if ( !Assert( m_view.CustomizationPresenter.SkinOptions.View != null, 
                      "presenter skin options should have a view") )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has toggle buttons
        if ( !Assert( m_view.CustomizationPresenter.SkinOptions.View.ToggleButton != null,
                      "presenter skin options view should have toggle buttons" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has 5 skin options
        if ( !Matches( 5, m_view.CustomizationPresenter.SkinOptions.View.ToggleButton.NumStates,
                       "presenter skin options view toggle buttons should have 2 state labels" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure the presenter received the config options
        success &= Matches( "Lightest", 
                            m_view.CustomizationPresenter.SkinOptions.View.ToggleButton.GetStateLabel(0),
                            "presenter should display skin options [0]");
        success &= Matches( "Lighter", 
                            m_view.CustomizationPresenter.SkinOptions.View.ToggleButton.GetStateLabel(1),
                            "presenter should display skin options [1]" );

        // Ensure the presenter matches the configured value
        success &= Matches( "Medium", 
                            m_view.CustomizationPresenter.SkinOptions.View.ToggleButton.CurStateLabel,
                            "after init, skin options toggle should display configured value (medium)" );

        // Register to receive ConfigUpdated events from the 
        // model so we can check the counts
        AvatarConfigUpdateListener updateCnt = new AvatarConfigUpdateListener();
        // Registered after InitWith, so only the skin toggle's update is counted.
        m_avatarModel.ConfigUpdated += updateCnt.OnAvatarConfigUpdated;

        // Toggle the presenter buttons to darker
        m_view.CustomizationPresenter.SkinOptions.View.ToggleButton.SetToggleState( 3, false );
        
        // wait for the config to update
        yield return StartCoroutine( WaitForAvatarConfigUpdated() );
        
        //
        // post event checks
        //

        // Ensure only 1 update event was fired
        success &= Matches( 1, updateCnt.UpdateReceievedCnt,
                            "ConfigUpdated event should fire exactly once when skin is toggled" );

        // Ensure the presenter reflects the change
        success &= Matches( "Darker", 
                            m_view.CustomizationPresenter.SkinOptions.View.ToggleButton.CurStateLabel,
                            "after toggle, skin options toggle should be updated" );
        
        // Ensure the model reflects the change
        success &= Matches( new CyneVikSkinType("Darker"),
                            m_avatarModel.Config.SkinTone,
                            "after toggle, avatar model skin should be updated" );
       
        result.Success = success;
    }
    
    /// <summary>
    /// Head options depend on the selected body. The seeded body is female, so the model first
    /// offers three female heads. After the body switches to BODY_OPTIONS[0] it must offer three
    /// male heads, which the presenter labels A, B and C.
    /// </summary>
    private IEnumerator PresentsHeadOptions( TTAsyncTestResult result )
    {
        bool success = true;

        //
        // HEAD VALUES MATCH THE SELETED BODY
        //

        // Load the model
        yield return StartCoroutine(m_avatarModel.LoadCoroutine());

        // Ensure model has head options
        if ( !Assert( m_avatarModel.CurBodyHeadOptions != null, "model should have head options" ) )
        {
            result.Success = false;
            yield break;
        }
        // Three female heads, because the seed sets BodyType to test_body_female.
        if ( !Matches( 3, m_avatarModel.CurBodyHeadOptions.Length, "model should have 3 (female) head options" ) )
        {
            result.Success = false;
            yield break;
        }
        // Contains checks only that each head is in the list, not where it sits.
        success &= Contains( new CyneVikHeadType( "femaleheada" ), 
                            m_avatarModel.CurBodyHeadOptions,
                            "model should have (female) head options a" );
        success &= Contains( new CyneVikHeadType( "femaleheadb" ), 
                            m_avatarModel.CurBodyHeadOptions,
                            "model should have (female) head options b" );
        success &= Contains( new CyneVikHeadType( "femaleheadc" ), 
                            m_avatarModel.CurBodyHeadOptions,
                            "model should have (female) head options c" );
  
        // Hackety hack. Unity3d should have a return type.
        m_avatarModel.SetBodyType( CyneVikTestConfiguration.BODY_OPTIONS[0] );
        // A fixed 0.2 second pause rather than a wait for ConfigUpdated. The male head checks
        // below assume the body change has taken effect within that time.
        yield return new WaitForSeconds(0.2f);  
          
        // Ensure model has head options
        if ( !Matches( 3, m_avatarModel.CurBodyHeadOptions.Length, "model should have 3 (male) head options" ) )
        {
            result.Success = false;
            yield break;
        }
        // Male heads are expected only after the switch above; before it the list holds the female
        // heads.
        success &= Contains( new CyneVikHeadType( "maleheada" ), 
                            m_avatarModel.CurBodyHeadOptions,
                            "model should have (male) head options a" );
        success &= Contains( new CyneVikHeadType( "maleheadb" ), 
                            m_avatarModel.CurBodyHeadOptions,
                            "model should have (male) head options b" );
        success &= Contains( new CyneVikHeadType( "maleheadc" ), 
                            m_avatarModel.CurBodyHeadOptions,
                            "model should have (male) head options c" );
                
        
        // Init the presenter with the model
        m_view.CustomizationPresenter.InitWith( m_avatarModel );

        // Ensure it received the head options
        if ( !Assert( m_view.CustomizationPresenter.HeadOptions != null,
                      "presenter should have head options") )
        {
            result.Success = false;
            yield break;
        }
        
        // Ensure it has a fake options view
        if ( !Assert( m_view.CustomizationPresenter.HeadOptions.View != null,
                      "presenter head options should have a view") )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has toggle buttons
        if ( !Assert( m_view.CustomizationPresenter.HeadOptions.View.ToggleButton != null,
                      "presenter head options view should have toggle buttons" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has 3 head options
        if ( !Matches( 3, m_view.CustomizationPresenter.HeadOptions.View.ToggleButton.NumStates,
                       "presenter head options view toggle buttons should have 3 state labels" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure the presenter received the config options
        success &= Matches( "A", 
                            m_view.CustomizationPresenter.HeadOptions.View.ToggleButton.GetStateLabel(0),
                            "presenter should display head options [0]" );
        success &= Matches( "B", 
                            m_view.CustomizationPresenter.HeadOptions.View.ToggleButton.GetStateLabel(1),
                            "presenter should display head options [1]" );
        success &= Matches( "C", 
                            m_view.CustomizationPresenter.HeadOptions.View.ToggleButton.GetStateLabel(2),
                            "presenter should display head options [2]" );

        // Register to receive ConfigUpdated events from the 
        // model so we can check the counts
        AvatarConfigUpdateListener updateCnt = new AvatarConfigUpdateListener();
        // Registered after the body switch and InitWith, so only the head toggle's update is
        // counted.
        m_avatarModel.ConfigUpdated += updateCnt.OnAvatarConfigUpdated;

        // Toggle the presenter buttons to head b
        m_view.CustomizationPresenter.HeadOptions.View.ToggleButton.SetToggleState( 1, false );
        
        // wait for the config to update
        yield return StartCoroutine( WaitForAvatarConfigUpdated() );
        
        //
        // post event checks
        //

        // Ensure only 1 update event was fired
        success &= Matches( 1, updateCnt.UpdateReceievedCnt,
                            "ConfigUpdated event should fire exactly once when skin is toggled" );

        // Ensure the presenter reflects the change
        success &= Matches( "B", 
                            m_view.CustomizationPresenter.HeadOptions.View.ToggleButton.CurStateLabel,
                            "after toggle, head options toggle should be updated" );
        
        // Ensure the model reflects the change
        success &= Matches( new CyneVikHeadType("maleheadb"),
                            m_avatarModel.Config.HeadType,
                            "after toggle, avatar model head should be updated" );
       
        result.Success = success;
    }
 
    /// <summary>
    /// Hair options depend on the head. After load, the seeded head femaleheadb gives three female
    /// hair options. The test expects that switching the body to BODY_OPTIONS[0] replaces them with
    /// the male hair options, labelled "M Hair A" to "M Hair C".
    /// </summary>
    private IEnumerator PresentsHairOptions( TTAsyncTestResult result )
    {
        bool success = true;

        //
        // HAIR DEPENDS ON HEAD
        //

        // Load the model
        yield return StartCoroutine(m_avatarModel.LoadCoroutine());

        // Ensure model has hair options
        if ( !Assert( m_avatarModel.CurHeadHairOptions != null, "model should have hair options" ) )
        {
            result.Success = false;
            yield break;
        }
        // The count of 3 is checked only for the female list. After the body switch, only
        // membership of the male hair options is checked.
        if ( !Matches( 3, m_avatarModel.CurHeadHairOptions.Length, 
                       "model should have 3 (femaleheadb) hair options" ) )
        {
            result.Success = false;
            yield break;
        }
        // These are the hair options for the seeded head femaleheadb.
        success &= Contains( new CyneVikHairType( "femalehaira"), 
                            m_avatarModel.CurHeadHairOptions,
                            "model should have (female) hair option a" );
        success &= Contains( new CyneVikHairType( "femalehairb" ), 
                            m_avatarModel.CurHeadHairOptions,
                            "model should have (female) hair option b" );
        success &= Contains( new CyneVikHairType( "femalehairc" ), 
                            m_avatarModel.CurHeadHairOptions,
                            "model should have (female) hair option c" );
        
        //
        // Hackety hack. Unity3d should have a return type.
        //
        m_avatarModel.SetBodyType( CyneVikTestConfiguration.BODY_OPTIONS[0] );
        
        // Unlike the head test, this waits for ConfigUpdated after SetBodyType instead of pausing
        // for a fixed time.
        yield return StartCoroutine( WaitForAvatarConfigUpdated() );
        
        // Ensure model changed hair options (since the body and head changed)
        
        success &= Contains( new CyneVikHairType( "malehaira" ), 
                            m_avatarModel.CurHeadHairOptions,
                            "model should have (male) hair option a" );
        success &= Contains( new CyneVikHairType( "malehairb" ), 
                            m_avatarModel.CurHeadHairOptions,
                            "model should have (male) hair option b" );
        success &= Contains( new CyneVikHairType( "malehairc" ), 
                            m_avatarModel.CurHeadHairOptions,
                            "model should have (male) hair option c" );
                
        // Init the presenter with the model
        m_view.CustomizationPresenter.InitWith( m_avatarModel );

        // Ensure it received the hair options
        if ( !Assert( m_view.CustomizationPresenter.HairOptions != null,
                      "presenter should have hair options") )
        {
            result.Success = false;
            yield break;
        }
        
        // Ensure it has a fake options view
        if ( !Assert( m_view.CustomizationPresenter.HairOptions.View != null,
                      "presenter hair options should have a view") )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has toggle buttons
        if ( !Assert( m_view.CustomizationPresenter.HairOptions.View.ToggleButton != null,
                      "presenter hair options view should have toggle buttons" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has 3 hair options
        if ( !Matches( 3, m_view.CustomizationPresenter.HairOptions.View.ToggleButton.NumStates,
                       "presenter hair options view toggle buttons should have 3 state labels" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure the presenter received the config options
        success &= Matches( "M Hair A", 
                            m_view.CustomizationPresenter.HairOptions.View.ToggleButton.GetStateLabel(0),
                            "presenter should display hair options [0]" );
        success &= Matches( "M Hair B", 
                            m_view.CustomizationPresenter.HairOptions.View.ToggleButton.GetStateLabel(1),
                            "presenter should display hair options [1]" );
        success &= Matches( "M Hair C", 
                            m_view.CustomizationPresenter.HairOptions.View.ToggleButton.GetStateLabel(2),
                            "presenter should display hair options [2]" );

        // Register to receive ConfigUpdated events from the 
        // model so we can check the counts
        AvatarConfigUpdateListener updateCnt = new AvatarConfigUpdateListener();
        // Registered after both the body switch and InitWith, so neither of their updates is
        // counted. Exactly one update is expected, from the hair toggle alone.
        m_avatarModel.ConfigUpdated += updateCnt.OnAvatarConfigUpdated;

        // Toggle the presenter buttons to hair c
        m_view.CustomizationPresenter.HairOptions.View.ToggleButton.SetToggleState( 2, false );
        
        // wait for the config to update
        yield return StartCoroutine( WaitForAvatarConfigUpdated() );
        
        //
        // post event checks
        //

        // Ensure only 1 update event was fired
        success &= Matches( 1, updateCnt.UpdateReceievedCnt,
                            "ConfigUpdated event should fire exactly once when skin is toggled" );

        // Ensure the presenter reflects the change
        success &= Matches( "M Hair C", 
                            m_view.CustomizationPresenter.HairOptions.View.ToggleButton.CurStateLabel,
                            "after toggle, hair options toggle should be updated" );
        
        // Ensure the model reflects the change
        success &= Matches( new CyneVikHairType("malehairc"),
                            m_avatarModel.Config.HairType,
                            "after toggle, avatar model hair should be updated" );
       
        result.Success = success;
    }
 
    /// <summary>
    /// Four hair colors. The seed selects Red (index 1), and the test moves the toggle to Brown
    /// (index 2).
    /// </summary>
    private IEnumerator PresentsHairColorOptions( TTAsyncTestResult result )
    {
        bool success = true;

        // Load the model
        yield return StartCoroutine(m_avatarModel.LoadCoroutine());

        // Ensure model has hair color options
        if ( !Assert( m_avatarModel.HairColorOptions != null, "model should have hair color options" ) )
        {
            result.Success = false;
            yield break;
        }
        if ( !Matches( 4, m_avatarModel.HairColorOptions.Length, 
                       "model should have 4 hair color options" ) )
        {
            result.Success = false;
            yield break;
        }
        // Exact index order matters, because toggle index 2 used below must be brown.
        success &= Matches( new CyneVikHairColorType( "blond" ), 
                            m_avatarModel.HairColorOptions[0],
                            "model hair color [0] should be in model" );
        success &= Matches( new CyneVikHairColorType( "red" ), 
                            m_avatarModel.HairColorOptions[1],
                            "model hair color [1] should be in model" );
        success &= Matches( new CyneVikHairColorType( "brown" ), 
                            m_avatarModel.HairColorOptions[2],
                            "model hair color [2] should be in model" );
        success &= Matches( new CyneVikHairColorType( "black" ), 
                            m_avatarModel.HairColorOptions[3],
                            "model hair color [3] should be in model" );
  
        // Init the presenter with the model
        m_view.CustomizationPresenter.InitWith( m_avatarModel );

        // Ensure it received the hair color options
        if ( !Assert( m_view.CustomizationPresenter.HairColorOptions != null,
                      "presenter should have hair color options") )
        {
            result.Success = false;
            yield break;
        }
        
        // Ensure it has a fake options view
        if ( !Assert( m_view.CustomizationPresenter.HairColorOptions.View != null,
                      "presenter hair color options should have a view") )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has toggle buttons
        if ( !Assert( m_view.CustomizationPresenter.HairColorOptions.View.ToggleButton != null,
                      "presenter hair color options view should have toggle buttons" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure it has 4 hair color options
        if ( !Matches( 4, m_view.CustomizationPresenter.HairColorOptions.View.ToggleButton.NumStates,
                       "presenter hair color options view toggle buttons should have 4 toggle options" ) )
        {
            result.Success = false;
            yield break;
        }

        // Ensure the presenter received the config options
        success &= Matches( "Blond", 
                            m_view.CustomizationPresenter.HairColorOptions.View.ToggleButton.GetStateLabel(0),
                            "presenter should display hair color options [0]" );
        success &= Matches( "Red", 
                            m_view.CustomizationPresenter.HairColorOptions.View.ToggleButton.GetStateLabel(1),
                            "presenter should display hair color options [0]" );
        success &= Matches( "Brown", 
                            m_view.CustomizationPresenter.HairColorOptions.View.ToggleButton.GetStateLabel(2),
                            "presenter should display hair color options [0]" );
        success &= Matches( "Black", 
                            m_view.CustomizationPresenter.HairColorOptions.View.ToggleButton.GetStateLabel(3),
                            "presenter should display hair color options [0]" );
        // Ensure the presenter matches the configured value
        success &= Matches( "Red", 
                            m_view.CustomizationPresenter.HairColorOptions.View.ToggleButton.CurStateLabel,
                            "after init, hair color options toggle should display configured value" );

        // Register to receive ConfigUpdated events from the 
        // model so we can check the counts
        AvatarConfigUpdateListener updateCnt = new AvatarConfigUpdateListener();
        // Registered after InitWith, so only the hair color toggle's update is counted.
        m_avatarModel.ConfigUpdated += updateCnt.OnAvatarConfigUpdated;

        // Toggle the presenter buttons to brown
        m_view.CustomizationPresenter.HairColorOptions.View.ToggleButton.SetToggleState( 2, false ); // brown
        
        // wait for the config to update
        yield return StartCoroutine( WaitForAvatarConfigUpdated() );
        
        //
        // post event checks
        //

        // Ensure only 1 update event was fired
        success &= Matches( 1, updateCnt.UpdateReceievedCnt,
                            "ConfigUpdated event should fire exactly once when skin is toggled" );

        // Ensure the presenter reflects the change
        success &= Matches( "Brown", 
                            m_view.CustomizationPresenter.HairColorOptions.View.ToggleButton.CurStateLabel,
                            "after toggle, hair color options toggle should be updated" );
        
        // Ensure the model reflects the change
        success &= Matches( new CyneVikHairColorType("brown"),
                            m_avatarModel.Config.HairColor,
                            "after toggle, avatar model hair color should be updated" );
       
        result.Success = success;
    }
 
    /// <summary>
    /// Waits for one ConfigUpdated from the model, passing a 0.5 limit to WaitForEvent.
    /// </summary>
    private IEnumerator WaitForAvatarConfigUpdated()
    {
        yield return StartCoroutine( WaitForEvent( m_avatarModel, "ConfigUpdated", 0.5f ) );
    }
    
    /// <summary>
    /// Counts ConfigUpdated calls for a single test. A fresh instance per test keeps the counts
    /// independent.
    /// </summary>
    internal class AvatarConfigUpdateListener
    {
        private int m_updateRecievedCnt = 0;

        public int UpdateReceievedCnt
        {
            get
            {
                return m_updateRecievedCnt;
            }
        }
        
        /// <summary>
        /// Takes (sender, EventArgs) so it can be attached directly to the model's ConfigUpdated.
        /// </summary>
        public void OnAvatarConfigUpdated( System.Object sender, EventArgs args )
        {
            m_updateRecievedCnt += 1;
        }
    }
    
    
    /// <summary>
    /// The model is set up first, so PlayerPrefs is seeded and the model configured before the view
    /// and its presenters are created.
    /// </summary>
    protected override IEnumerator DoSetUp()
    {
        // add the model and view
        SetUpModel();
        SetUpView();
        
        // Yielding null resumes on the next frame.
        yield return null;
    }
    
    private void SetUpView() 
    {
        // The option setup below casts CustomizationPresenter to CyneVikMonoCustPresenter. If it
        // is another type, the cast yields null and the field assignments inside throw.
        m_view = AddTestComponent<CyneVikMonoCustView>();
        
        // manually build the customization fake options
        
        // add options presenters for the config that use fake
        // option views that don't render anything back on screen, 
        // just accept the data and allow checking of the data exposed.
        SetUpBodyOptions( m_view.CustomizationPresenter as CyneVikMonoCustPresenter );
        SetUpSkinOptions( m_view.CustomizationPresenter as CyneVikMonoCustPresenter );
        SetUpHeadOptions( m_view.CustomizationPresenter as CyneVikMonoCustPresenter );
        SetUpHairOptions( m_view.CustomizationPresenter as CyneVikMonoCustPresenter );
        SetUpHairColorOptions( m_view.CustomizationPresenter as CyneVikMonoCustPresenter );
    }
    
    /// <summary>
    /// Each option group gets its own fake view under the presenter, with one empty label slot per
    /// option the test expects. Labels start empty, so the label checks pass only once they have
    /// been written after setup. The option presenter goes on the same GameObject as its fake view.
    /// </summary>
    private void SetUpBodyOptions( CyneVikMonoCustPresenter p ) 
    {
        // build fake options that don't update a rendered view
        CyneVikCustomizationFakeToggleOptionsView fov = AddOptionsView(p);
        // Two slots, matching the two body options; NumStates is later checked against 2.
        fov.ToggleButton = new TTUIFakeToggleButton( new string[] { string.Empty, string.Empty } );
        
        // add the presenter to fake options view
        p.m_bodyOptionsPresenter = fov.gameObject.AddComponent<CyneVikCustBodyOptionsPresenter>();
    }

    private void SetUpSkinOptions( CyneVikMonoCustPresenter p )
    {
        // build fake options that don't update a rendered view
        CyneVikCustomizationFakeToggleOptionsView fov = AddOptionsView(p);
        // Five slots, for the five skin tones.
        fov.ToggleButton = new TTUIFakeToggleButton( 
            new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty } ); 
        
        // add the presenter to fake options view
        p.m_skinOptionsPresenter = fov.gameObject.AddComponent<CyneVikCustSkinOptionsPresenter>();
    }
    
    private void SetUpHeadOptions(  CyneVikMonoCustPresenter p )
    {
        // build fake options that don't update a rendered view
        CyneVikCustomizationFakeToggleOptionsView fov = AddOptionsView(p);
        // Three slots, for the three head options of either body.
        fov.ToggleButton = new TTUIFakeToggleButton( new string[] { string.Empty, string.Empty, string.Empty } ); 
        
        // add the presenter to fake options view
        p.m_headOptionsPresenter = fov.gameObject.AddComponent<CyneVikCustHeadOptionsPresenter>();
    }

    private void SetUpHairOptions(  CyneVikMonoCustPresenter p )
    {
        // build fake options that don't update a rendered view
        CyneVikCustomizationFakeToggleOptionsView fov = AddOptionsView(p);
        // Three slots, for the three hair options.
        fov.ToggleButton = new TTUIFakeToggleButton( new string[] { string.Empty, string.Empty, string.Empty } ); 
        
        // add the presenter to fake options view
        p.m_hairOptionsPresenter = fov.gameObject.AddComponent<CyneVikCustHairOptionsPresenter>();
    }

    private void SetUpHairColorOptions( CyneVikMonoCustPresenter p )
    {
        // build fake options that don't update a rendered view
        CyneVikCustomizationFakeToggleOptionsView fov = AddOptionsView(p);
        // Four slots, for the four hair colors.
        fov.ToggleButton = new TTUIFakeToggleButton( new string[] { string.Empty, string.Empty, string.Empty, string.Empty } ); 
        
        // add the presenter to fake options view
        p.m_hairColorOptionsPresenter = 
            fov.gameObject.AddComponent<CyneVikCustHairColorOptionsPresenter>();
    }

    /// <summary>
    /// Creates an empty child GameObject under the presenter that holds a fake toggle view. p must
    /// be a Component, or the cast yields null and .transform throws.
    /// </summary>
    private CyneVikCustomizationFakeToggleOptionsView AddOptionsView( CyneVikCustPresenter p )
    {
        GameObject obj = new GameObject();
        // Parenting under the presenter keeps the fake views in its hierarchy. Unity destroys
        // children with their parent, so destroying the presenter's object also removes them.
        obj.transform.parent = (p as Component).transform;
        CyneVikCustomizationFakeToggleOptionsView fakeView = 
            obj.AddComponent<CyneVikCustomizationFakeToggleOptionsView>();
        
        return fakeView;
    }
    
    private void SetUpModel()
    {
        SetUpAvatarModel();
    }
    
    /// <summary>
    /// Seeds PlayerPrefs before ConfigureWith. The starting values asserted in the tests (Female,
    /// Medium, Red, and the femaleheadb hair list) match this seed: female body, medium skin,
    /// femaleheadb, femalehairc, red hair.
    /// </summary>
    private void SetUpAvatarModel() 
    {
        m_avatarModel = AddTestComponent<TTMonoAvatarModel>();
        
        
        // configure player prefs with a female config initially
        if ( PlayerPrefs.HasKey(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF) )
        {
            // The player's existing config is saved only if present, so teardown can tell an
            // absent key (null) from a stored value.
            m_realAvatarConfig = PlayerPrefs.GetString(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF);
        }
        
        // The seed overwrites the real config while the tests run, and DoTearDown restores it.
        // None of these tests check ItemIds.
        PlayerPrefs.SetString(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF, 
            @"
								{
									'BodyType':'test_body_female',
									'SkinTone':'medium',
									'HeadType':'femaleheadb',
									'HairType':'femalehairc',
									'HairColor':'red',
									'ItemIds':[987, 876]
								}");
        
        // configure the model with a config derived from the components of the configurator
        m_avatarModel.ConfigureWith(CyneVikTestConfiguration.ConfigInstance(TestContainer));
    }
    
    /// <summary>
    /// Puts PlayerPrefs back as they were before setup. It restores the saved string, or deletes
    /// the key when none existed, so the test leaves no avatar config of its own behind.
    /// </summary>
    protected override IEnumerator DoTearDown()
    {
        // Restore player prefs
        if ( m_realAvatarConfig != null )
        {
            PlayerPrefs.SetString(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF, m_realAvatarConfig);
        }
        else 
        {
            PlayerPrefs.DeleteKey(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF);
        }

        yield return null;
    }
}
