/*
 * When the component starts, runs a fixed XML reply through FulfillPurchasesRequest and logs
 * whether it errored, the overall success flag, and each parsed pack result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using QuameVio.Service;

public class TestParsing : MonoBehaviour
{
	public TestParsing ()
	{
		
	}
	
	void Start()
	{
		StartCoroutine(DoTest());
	}

	IEnumerator DoTest()
	{
		// Two songPack entries, 1234 with content true and 5676 with content false, map to two
		// results whose fulfillmentSucceeded is true and false.
		string xml = @"<response> 
							<success>true</success>
							<songPacks>
								<songPack packId='1234' error='abc'>true</songPack>
								<songPack packId='5676' error='abc'>false</songPack>
							</songPacks>
						</response>
		";
		
		FakeServiceRequestContent content = new FakeServiceRequestContent("fakeurl", xml);
		var req = new FulfillPurchasesRequest(content);
		yield return StartCoroutine(req.Execute(this));
		Debug.Log("[" +Time.time+" ] isError=" + req.IsError + ", req.Success=" + req.Success + ", req.MappedObject=null?" + (req.MappedObject == null));
		
		int i = 0;
		// Reads MappedObject and its list without null checks, so it depends on the songPacks list
		// having mapped.
		foreach (SongPackFulfillmentResult spr in req.MappedObject.Payload.songPackFulfillmentResultList) {
			Debug.Log("[" +Time.time+"] result["+i+"]=" + spr);
			i++;
		}
	}
}
