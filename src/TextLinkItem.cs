/*
 * On Awake, unless locTextId is -1, finds this object's component of the manager's ComponentType
 * and sets its text to the localized string for that id.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;  
using com.think.location;


    public class TextLinkItem : MonoBehaviour
    {
        public int locTextId = -1;
        protected Component linkComponent;
  
        void Awake()
        {
            if (locTextId != -1)
            {
                linkComponent = GetComponent(LocationManager.Instance.ComponentType); 
                if (linkComponent != null)
                { 
                    // Nothing changes unless the manager's set-text delegate is assigned.
                    LocationManager.Instance.SetText(linkComponent, LocationManager.Instance.GetText(locTextId));
                }
            }
        }
 
    }
