/*
 * Each frame shows one, two or three visual objects, depending on which gem stash upgrade has a
 * current value above zero.
 */
using UnityEngine;
using ScottGarland;

public class UpgradeVisual : MonoBehaviour {
    public GameObject V1, V2, V3;

    void Start () {
        Update();
    }

    void Update () {
        // The midsized stash is checked first, so it wins even when the large stash is also above
        // zero.
        if ( GameManager.instance.gemUpgrades.gemMidsizedStash.Curr().Cmp(new BigInteger(0)) > 0 ) {
            V1.SetActive(true); V2.SetActive(true); V3.SetActive(true);
        } else if ( GameManager.instance.gemUpgrades.gemLargeStash.Curr().Cmp(new BigInteger(0)) > 0 ) {
            V1.SetActive(true); V2.SetActive(true); V3.SetActive(false);
        } else {
            V1.SetActive(true); V2.SetActive(false); V3.SetActive(false);
        }
    }
}
