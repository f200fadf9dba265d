/*
 * Runs room chat over a Photon RPC. A button, the Enter key in OnGUI, or ChatInput sends text as
 * the "Chat" RPC to every player, the sender included. Each client's Chat handler appends a line
 * to messages and rewrites txtLogChat with the newest maxLineMessage lines. Enter is handled only
 * while IsVisible and joined to a room. RequireComponent keeps a PhotonView on the object for
 * photonView.RPC.
 */
using UnityEngine;

using System.Linq;

using System.Collections.Generic;
using ExitGames.Client.Photon;

using System;

namespace BaseGame
{
    [RequireComponent(typeof(PhotonView))]
    public class BaseOnlineRoomChat : Photon.MonoBehaviour
    {
        /// <summary>
        /// The sends below pass the literal "Chat", which must match the name of the RPC method.
        /// </summary>
        public static readonly string ChatRPC = "Chat";
        public Rect GuiRect = new Rect(0, 0, 250, 300);
        public bool IsVisible = true;
        public bool AlignBottom = false;
        public List<string> messages = new List<string>();

        private string inputLine = string.Empty;
        private Vector2 scrollPos = Vector2.zero;
        public int maxLineMessage = 5;
        public UnityEngine.UI.Text txtChat;
        public UnityEngine.UI.Text txtLogChat;
        public GameObject[] buttons;
        public UnityEngine.UI.Text input;

        public void Start()
        {
            if (this.AlignBottom)
            {
                // Moves GuiRect so its bottom edge meets the screen bottom, computed once at
                // Start.
                GuiRect.y = Screen.height - GuiRect.height;
            }
            for (int i = 0; i < this.buttons.Length; i++)
            {
                string tmpButtonName = this.buttons[i].name;
                this.buttons[i].GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ClickButton(tmpButtonName));
            }
        }

        void ClickButton(string button)
        {
            switch (button)
            {
                case "ButChat":
                    // Sent to all, so the sender sees its own line through the same Chat handler;
                    // this path sends even empty text, unlike the Enter path.
                    this.photonView.RPC("Chat", PhotonTargets.All, txtChat.text);
                    txtChat.text = string.Empty;
                    break;
            }
        }

        public void ChatInput(string getText)
        {
            Debug.Log("chat 1 : " + getText);
            this.photonView.RPC("Chat", PhotonTargets.All, getText);
        }

        public bool isShowName = false;
        public void OnGUI()
        {
            if (!IsVisible || PhotonNetwork.connectionStateDetailed != PeerState.Joined)
            {
                return;
            }

            if (Event.current.type == EventType.keyDown)
            {
                if (Event.current.keyCode == KeyCode.KeypadEnter || Event.current.keyCode == KeyCode.Return)
                {
                    if (!string.IsNullOrEmpty(this.txtChat.text))
                    {
                        this.photonView.RPC("Chat", PhotonTargets.All, this.txtChat.text);
                        this.txtChat.text = string.Empty;
                    }
                }
            }
        }

        [RPC]
        public void Chat(string newLine, PhotonMessageInfo mi)
        {
            // When mi or its sender is null, nothing is appended but the log is still rebuilt. A
            // named sender adds a plain line; an unnamed one uses "player" and the ID, wrapped in
            // the "[FFF600]" and "[-]" tags; isShowName adds the author in front.
            string authorName = "anonymous";
            if (mi != null && mi.sender != null)
            {
                if (!string.IsNullOrEmpty(mi.sender.name))
                {
                    authorName = mi.sender.name;
                    if (isShowName)
                    {
                        messages.Add(authorName + ": " + newLine);
                    }
                    else
                    {
                        messages.Add(newLine);
                    }
                }
                else
                {
                    authorName = "player " + mi.sender.ID;
                    if (isShowName)
                    {
                        messages.Add("[FFF600]" + authorName + ": " + newLine + "[-]");
                    }
                    else
                    {
                        messages.Add("[FFF600]" + newLine + "[-]");
                    }
                }
            }

            string tmp = string.Empty;
            int startIndex = (messages.Count - this.maxLineMessage > 0 ? messages.Count - this.maxLineMessage : 0);
            for (int loop = startIndex; loop < messages.Count; loop++)
            {
                tmp += messages[loop].Trim() + "\n";
            }

            this.txtLogChat.text = tmp;
        }

        public void AddLine(string newLine)
        {
            // Does not refresh txtLogChat; the line appears when the next Chat call rebuilds the
            // log.
            messages.Add(newLine);
        }
    }
}
