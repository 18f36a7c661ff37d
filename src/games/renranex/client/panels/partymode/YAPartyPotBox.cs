/*
 * Shows one balance label per pot winner. The number of winners comes from the config key
 * PARTYMODE_WINNERS, with a default of 5, and a matching child layout is picked by name. Init must
 * run before updateBalances or setChildsAlpha, because it builds the label and balance arrays that
 * both of them index.
 */
using games.renranex.common.cmd;
using com.selmeren.client;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using com.selmeren.util;
using UnityEngine.UI;
using TMPro;
using Rect = UnityEngine.Rect;

namespace games.renranex.client.panels.partymode
{
    public class YAPartyPotBox : YASomeBox
    {
        [SerializeField] GameObject prefab;
        [SerializeField] protected TextMeshProUGUI[] balancesText;
        [SerializeField] Image background;

        protected int[] balances;

        int n = 0;
        public void Init()
        {
            n = Env.GetInt("PARTYMODE_WINNERS", 5);

            // Picks the child whose name ends in the winner count; for example, n = 5 looks for
            // YAPartyPotBox5.
            prefab = transform.FindChild("YAPartyPotBox" + n).gameObject;

            balancesText = new TextMeshProUGUI[n];
            balances = new int[n];
            InitBalancesLabel(prefab, n);
            background = prefab.GetChild<Image>("background");
            
        }

        public virtual void InitBalancesLabel(GameObject parent, int n)
        {
            for (int i = 0; i < n; i++)
            {
                // Layouts for 3 and 10 winners name their labels balance0, balance1 and so on
                // directly, while every other count nests them under a balances child named 0, 1
                // and so on.
                if (n == 3 || n == 10)
                {
                    balancesText[i] = prefab.GetChild<TextMeshProUGUI>("balance" + i);
                }
                else
                {
                    balancesText[i] = prefab.GetChild<TextMeshProUGUI>("balances/" + i);
                }
                balances[i] = -1;
                balancesText[i].text = "-";
            }
        }

        public void updateBalances(SYAUpdateBalancesMsg updateBalances)
        {
            // Copies only as many entries as both arrays hold. A zero or negative value shows a
            // dash, so balances of 1500 and 0 give moneyToString(1500) and a dash.
            for (int i = 0; i < updateBalances.balances.Length && i < balances.Length; i++)
            {
                {
                    balances[i] = (int)updateBalances.balances[i];
                    if (balances[i] <= 0)
                    {
                        balancesText[i].text = "-";
                    }
                    else
                    {
                        balancesText[i].text = UIUtils.moneyToString(balances[i]);
                    }
                }
            }

        }

        protected override void setChildsAlpha(float a)
        {
            background.color = new Color(background.color.r, background.color.g, background.color.b, a);
            for (int i = 0; i < balances.Length; i++)
            {
                balancesText[i].color = new Color(background.color.r, background.color.g, background.color.b, a);
            }

        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }


}
