/*
 * Shows one ability row's labels and sets its upgrade button state. Each setName overload fills a
 * different subset of the texts. checkUpgradePossibility picks one of three states for the skill
 * at a list index: locked when the skill is not enabled, disabled when the money check on its cost
 * fails, and enabled otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityContentManager : MonoBehaviour {
  public Text Name;
  public Text LV;
  public Text Stat;
  public Text UpgradeRate;
  public Text Description;
  public Button UpgradeButton;
  public Text ButtonText;
  public GameObject LockSet;

  public void setName(string Aname, string Adescription, int Alv, int Astat)
  {
    Name.text = Aname;
    Description.text = Adescription;
    LV.text = Alv.ToString();
    Stat.text = Astat.ToString();
  }

  public void setName(string Aname, string Adescription, int Alv, float Astat, int AbuttonText)
  {
    Name.text = Aname;
    Description.text = Adescription;
    LV.text = "LV. " + Alv;
    Stat.text = "능력치 :" + Astat;
    ButtonText.text = AbuttonText.ToString();
  }

  public void setName(int Alv, float Astat, float AbuttonText)
  {
    LV.text = "LV. " + Alv;
    Stat.text = "능력치 :" + Astat;
    ButtonText.text = AbuttonText.ToString();
  }

  public void setName(int Alv, float Astat, float AupgradeRate, float AbuttonText)
  {
    LV.text = "LV. " + Alv;
    // N0 rounds to a whole number with group separators, e.g. 12345.6 shows as 12,346 where the
    // culture groups with commas.
    Stat.text = Astat.ToString("N0");
    UpgradeRate.text = "+" + AupgradeRate;
    ButtonText.text = AbuttonText.ToString();
  }

  public void checkUpgradePossibility(int ListIndex)
  {
    if (!InsHeroSkill.HeroSkill.getIsSkillEnable(ListIndex))
    {
      lockButton();
    }
    else
    {
      // The cost is negated before the money check. A false result greys the button but leaves the
      // lock overlay as it is.
      if (!InsCommon.Ins.checkMoney(-InsHeroSkill.HeroSkill.getCostForSkillUpgrade(ListIndex)))
      {
        disableButton();
      }
      else if (InsCommon.Ins.checkMoney(-InsHeroSkill.HeroSkill.getCostForSkillUpgrade(ListIndex)))
      {
        enableButton();
      }
    }
  }

  public void lockButton()
  {
    LockSet.SetActive(true);
    UpgradeButton.GetComponent<Button>().interactable = false;
  }
  public void enableButton()
  {
    if (LockSet.activeSelf)
    {
      LockSet.SetActive(false);
    }
    UpgradeButton.GetComponent<Button>().interactable = true;
  }

  public void disableButton()
  {
    UpgradeButton.GetComponent<Button>().interactable = false;
  }

}
