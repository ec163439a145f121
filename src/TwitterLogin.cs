// Stand-in for the Twitter sign-in service's invite (Twitter is an outside service): nothing goes
// over the network. The invite is only logged, and the callback runs a short while later on the
// engine clock, as Twitter's answer would.
using System;
using System.Collections;
using UnityEngine;

public class TwitterLogin : MonoBehaviour
{
    public static TwitterLogin Instance;

    void OnEnable()
    {
        Instance = this;
    }

    public void InviteFriend(string twitterId, string message, Action done)
    {
        Debug.Log("Twitter invite to " + twitterId + " : " + message);
        StartCoroutine(InviteSent(done));
    }

    IEnumerator InviteSent(Action done)
    {
        yield return new WaitForSeconds(0.5f);
        Debug.Log("Twitter invite sent");
        done();
    }
}
