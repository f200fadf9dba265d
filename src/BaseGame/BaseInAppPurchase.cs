/*
 * Redeems a card by code, serial and vendor against a remote payment service and stores the
 * credited amount in money. Purchase starts the PurchaseCard coroutine on gamePlay, which must be
 * assigned. The coroutine posts the card, pulls an inapp_id from the reply, and then polls a
 * second endpoint with that id until a success message arrives or ten tries pass. Callers read the
 * result with GetMoney. Purchase ignores new requests while money is above zero, so ResetMoney has
 * to be called before the next card.
 */
using UnityEngine;
using System.Collections;

namespace BaseGame
{

    [System.Serializable]
    public class BaseInAppPurchase
    {

        /// <summary>
        /// Host behaviour whose StartCoroutine runs the network requests; Purchase does nothing
        /// useful without it.
        /// </summary>
        public MonoBehaviour gamePlay;

        /// <summary>
        /// Zero means nothing credited yet; PurchaseCard sets it to a card value once a charge
        /// succeeds.
        /// </summary>
        private float money;

        /// <summary>
        /// Sent as the api_key query parameter on both requests.
        /// </summary>
        private string api_key = "YOUR_API_KEY";

        public BaseInAppPurchase() { }

        public void Purchase(string getMaSoTheCao, string getSerialTheCao, string getVendor)
        {
            // A credited amount not yet cleared with ResetMoney blocks another purchase.
            if (money > 0)
            {
                return;
            }
            else
            {
                // A request starts only when all three values are non-empty.
                if (getMaSoTheCao != string.Empty && getSerialTheCao != string.Empty && getVendor != string.Empty)
                {	
                    gamePlay.StartCoroutine(PurchaseCard(getMaSoTheCao, getSerialTheCao, getVendor));
                }
            }
        }

        public float GetMoney()
        {
            return money;
        }

        public void ResetMoney()
        {
            money = 0;
        }

        private IEnumerator PurchaseCard(string getMaSoTheCao, string getSerialTheCao, string getVendor)
        {
            string requestTokenGet = string.Empty;
            string requestToken = string.Empty;
            string report = string.Empty;

            WWWForm form = new WWWForm();
            form.AddField("card_code", getMaSoTheCao);
            form.AddField("card_serial", getSerialTheCao);
            form.AddField("vendor", getVendor);

            var headers = form.headers;
            var rawData = form.data;
            // Card details go in the POST form; the key and the language go in the query string.
            string url = "https://api.appota.com/payment/inapp_card" + "?api_key=" + api_key + "&lang=en";
            WWW www = new WWW(url, rawData, headers);
            yield return www;

            report = www.text;
            Debug.Log(report);
            string tmpString = string.Empty;
            string inAppId = string.Empty;
            // Slides an 8-character window over the reply to find the first "inapp_id". Everything
            // after it is kept, with colons, braces and quotes removed. So a reply ending
            // "inapp_id":"abc"} yields abc. If the key is absent, inAppId stays empty and polling
            // still runs with it.
            for (int i = 0; i + 8 <= report.Length; i++)
            {
                tmpString = report.Substring(i, 8);
                if (tmpString == "inapp_id")
                {
                    inAppId = report.Substring((i + 8));
                    inAppId = inAppId.Replace(":", string.Empty);
                    inAppId = inAppId.Replace("}", string.Empty);
                    inAppId = inAppId.Replace("{", string.Empty);
                    inAppId = inAppId.Replace("\"", string.Empty);
                    Debug.Log(inAppId);
                    break;
                }
                else
                {
                }
            }
            // Up to ten status checks, each one second after the previous, so polling lasts about
            // ten seconds plus request time.
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(1f);
                // A fresh form each attempt carries only the inapp_id.
                form = new WWWForm();
                form.AddField("inapp_id", inAppId);
                headers = form.headers;
                rawData = form.data;
                url = "https://api.appota.com/payment/inapp" + "?api_key=" + api_key + "&lang=en";
                www = new WWW(url, rawData, headers);
                yield return www;
                report = www.text;
                Debug.Log(report);
                // Success is detected by this exact English phrase, which the lang=en parameter
                // requests.
                if (report.Contains("Charge inapp successfully"))
                {
                    // Amounts are tested from largest to smallest because larger values contain
                    // smaller ones as substrings: "500000" contains "50000" and "100000" contains
                    // "10000". Testing the smaller value first would misread the amount.
                    if (report.Contains("500000"))
                    {
                        money = 500000;
                    }
                    else
                    {
                        if (report.Contains("400000"))
                        {
                            money = 400000;
                        }
                        else
                        {
                            if (report.Contains("300000"))
                            {
                                money = 300000;
                            }
                            else
                            {
                                if (report.Contains("200000"))
                                {
                                    money = 200000;
                                }
                                else
                                {
                                    if (report.Contains("100000"))
                                    {
                                        money = 100000;
                                    }
                                    else
                                    {
                                        if (report.Contains("90000"))
                                        {
                                            money = 90000;
                                        }
                                        else
                                        {
                                            if (report.Contains("80000"))
                                            {
                                                money = 80000;
                                            }
                                            else
                                            {
                                                if (report.Contains("70000"))
                                                {
                                                    money = 70000;
                                                }
                                                else
                                                {
                                                    if (report.Contains("60000"))
                                                    {
                                                        money = 60000;
                                                    }
                                                    else
                                                    {
                                                        if (report.Contains("50000"))
                                                        {
                                                            money = 50000;
                                                        }
                                                        else
                                                        {
                                                            if (report.Contains("40000"))
                                                            {
                                                                money = 40000;
                                                            }
                                                            else
                                                            {
                                                                if (report.Contains("30000"))
                                                                {
                                                                    money = 30000;
                                                                }
                                                                else
                                                                {
                                                                    if (report.Contains("20000"))
                                                                    {
                                                                        money = 20000;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (report.Contains("10000"))
                                                                        {
                                                                            money = 10000;
                                                                        }
                                                                        else
                                                                        {
                                                                            // A successful charge that matches none of the
                                                                            // listed amounts is credited as 500000.
                                                                            money = 500000;
                                                                        }							
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {

                }
                // Stops polling once an amount is credited; after ten unsuccessful replies money
                // stays 0.
                if (money > 0)
                {
                    break;
                }
            }
        }
    }

}
