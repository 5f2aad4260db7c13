/*
 * Maps the XML reply of a score submission into a list of per-region rank entries wrapped in a
 * service response. The outer parser watches for the results element and for an error element.
 * Each other element met inside results is handed to one reusable child parser, which fills a
 * RegionRankModel and returns control through its success or failure event. Once parsing is done,
 * RegionRankForRegionType looks up an entry by region type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ScoreSubmissionRequest : TWMonoXmlObjectServiceRequest<TWServiceResponse<List<RegionRankModel>>>
{
    #region ScoreSubmissionResponseParser
    internal class ScoreSubmissionResponseParser :
        GenericMonoXmlObjectMapper<TWServiceResponse<List<RegionRankModel>>>
    {
        /// <summary>
        /// True between the start and end of the results element; only then do other elements start
        /// a child item.
        /// </summary>
        private bool m_inResults;
        private GenericMonoXmlObjectMapper<RegionRankModel> m_regionRankParser;

        public ScoreSubmissionResponseParser(string elemName) : base(elemName)
        {
            m_regionRankParser = new RegionRankModelParser();
        }

        /// <summary>
        /// Also clears the results flag, so a reused parser does not treat the next document's
        /// first elements as items.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            m_inResults = false;
        }

        protected override void DoSelfOnStartElement(string name, IAttrList attrs)
        {
            if (name == ELEM_RESULTS)
            {
                m_inResults = true;
            }
            else if(name == ELEM_ERROR)
            {
                // Falls back to a fixed message when the error element has no message attribute;
                // either way the mapped response is marked failed.
                String message = attrs.GetValue(ATTR_ERROR_MESSAGE);
                if(message == null) message = "Score submission failed";

                this.CurMappedObject.SetError(message, ErrorType.PARSING_ERROR);
            }
            else if (m_inResults)
            {
                // child item
                m_regionRankParser.Reset();
                // Handlers are attached per item and removed in AfterItem, so they never pile up
                // across items on the shared child parser.
                m_regionRankParser.MappingSucceeded += OnRegionRankMappingSucceeded;

                m_regionRankParser.MappingFailed += OnRegionRankMappingFailed;

                // Hands the current element to the child parser, which then receives events until
                // it signals success or failure.
                this.ActivateHandlerWithElement(m_regionRankParser, name, attrs);
            }
        }

        protected override void DoSelfOnEndElement(string name)
        {
            if (name == ELEM_RESULTS)
            {
                m_inResults = false;
            }
        }

        void OnRegionRankMappingSucceeded(object sender, RegionRankModel item)
        {
            // Only successfully mapped items enter the payload; failed ones are dropped without
            // marking the response as an error.
            this.CurMappedObject.Payload.Add(item);
            AfterItem();
        }

        void OnRegionRankMappingFailed(object sender, string error)
        {
            AfterItem();
        }

        void AfterItem()
        {
            m_regionRankParser.MappingSucceeded -= OnRegionRankMappingSucceeded;
            m_regionRankParser.MappingFailed -= OnRegionRankMappingFailed;
            // Returns event handling to this parser, so later siblings inside results start new
            // items.
            SetSelfActiveHandler();
        }

        #region RegionRankModelParser

        internal class RegionRankModelParser : GenericMonoXmlObjectMapper<RegionRankModel>
        {
            public override void Reset()
            {
                base.Reset();
                // Clears the element name, so the previous item's name does not carry over to the
                // next item.
                this.ElemName = null;
            }

            protected override void DoSelfOnStartElement(string name, IAttrList attrs)
            {
                // Region type is the element name itself. The display name is that name with its
                // first letter capitalised unless a name attribute overrides it, e.g. <region>
                // gives "Region" and <region name="North"> gives "North".
                if (name == this.ElemName)
                {
                    RegionRankModel curObj = this.CurMappedObject;

                    string regionType = this.ElemName;
                    curObj.RegionType = regionType;

                    string regionName = char.ToUpper(regionType[0]) + regionType.Substring(1);

                    string nameAttr = attrs.GetValue(ScoreSubmissionRequest.ATTR_NAME);
                    if (nameAttr != null)
                    {
                        regionName = nameAttr;
                    }

                    curObj.RegionName = regionName;
                }
            }

            protected override void DoSelfOnEndElement(string name)
            {
                RegionRankModel curObj = this.CurMappedObject;
                // Rank and score come from the child element text via TWUtils.ParseInt, with 0 as
                // its second argument.
                if (name == ELEM_RANK)
                {
                    curObj.Rank = TWUtils.ParseInt(GetElementContent(), 0);
                }
                else if (name == ELEM_SCORE)
                {
                    curObj.Score = TWUtils.ParseInt(GetElementContent(), 0);
                }
            }
        }

        #endregion //RegionRankModelParser
    }

    #endregion //ScoreSubmissionResponseParser

    /// <summary>
    /// Private constants of the outer class, reachable from both nested parsers under C# nesting
    /// rules.
    /// </summary>
    private const string ELEM_RESULTS = "results";
    private const string ELEM_RANK = "rank";
    private const string ELEM_SCORE = "score";
	private const string ELEM_ERROR = "error";
	private const string ATTR_ERROR_MESSAGE = "error_message";
    private const string ATTR_NAME = "name";


    public ScoreSubmissionRequest(QuameVio.Service.ServiceRequestContent req) : 
        base(req) 
    {
        this.SetMapper(new ScoreSubmissionResponseParser(ELEM_RESULTS));
    }
    
    public RegionRankModel RegionRankForRegionType(string regionType)
    {
		// Returns null when nothing was mapped or the reply was an error. Otherwise it returns the
		// first entry whose RegionType equals regionType (case-sensitive), or null if none match.
		TWServiceResponse<List<RegionRankModel>> curGenericResponse = this.MappedObject;
        if (null == curGenericResponse || curGenericResponse.IsError)
        {
            return null;
        }

        foreach (var regionRank in curGenericResponse.Payload)
        {
            if (regionRank.RegionType == regionType)
            {
                return regionRank;
            }
        }
        return null;
    }
}
