/*
 * One answer button of the question view. It holds an option ID and its text, switches between
 * normal, wrong and right looks, and reports clicks with its ID through OnAnswerClicked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.bianqiang
{
    public class wybqQuestionBtn : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// SetData sets this to the option number, and the question view compares it with the
        /// correct answer.
        /// </summary>
        public int ID;
        public List<Text> Answers;
        public GameObject btnWrong;
        public GameObject btnRight;
        public GameObject btnNormal;

        public GameObject tagWrong;
        public GameObject tagRight;


        public event Action<int> OnAnswerClicked;

        void Awake()
        {
            this.InitAllChildren();
        }

        public void SetData(int id, string content)
        {
            this.ID = id;
            string txt = TextCsv.Load(content);

            // The same loaded text goes to every label in Answers.
            for (int i = 0; i < Answers.Count; i++)
            {
                Answers[i].text = txt;
            }

            // New data always starts in the normal look, clearing any earlier result.
            SetNormalState();
        }

        public void SetNormalState()
        {
            // Each state method shows exactly one of the three button objects and at most one tag.
            btnWrong.SetActive(false);
            btnRight.SetActive(false);
            btnNormal.SetActive(true);
            tagWrong.SetActive(false);
            tagRight.SetActive(false);
        }

        public void SetWrongState()
        {
            btnWrong.SetActive(true);
            btnRight.SetActive(false);
            btnNormal.SetActive(false);
            tagWrong.SetActive(true);
            tagRight.SetActive(false);
        }

        public void SetRightState()
        {
            btnWrong.SetActive(false);
            btnRight.SetActive(true);
            btnNormal.SetActive(false);
            tagWrong.SetActive(false);
            tagRight.SetActive(true);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Nothing is raised when no handler is attached.
            if (OnAnswerClicked != null)
            {
                OnAnswerClicked(this.ID);
            }
        }
    }
}
