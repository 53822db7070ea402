/*
 * Button that clears the selected armor or weapon, depending on BagType, for the character index
 * in choosename by setting it to -1, then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickSlot : MonoBehaviour {
    public BagType BagType = BagType.防具;

    private void Start() {
        GetComponent<Button> ().onClick.AddListener (RemovePick);
    }
    void RemovePick() {
        if (BagType == BagType.防具) {
            // int.Parse throws if choosename is not an integer.
            SaveManager.savePlayer.chooseArmor[int.Parse(SaveManager.Save.choosename)] = -1;
            this.gameObject.SetActive (false);
        } else {
            SaveManager.savePlayer.chooseWeapon[int.Parse(SaveManager.Save.choosename)] = -1;
            this.gameObject.SetActive (false);
        }
    }
}
