/*
 * Lists in typeList the persistent types that make up the client model.
 */
using System;
using DevExpress.Xpo;

namespace HomeBase.DataModel.Xpo
{
    public class Client_Xpo_Types
    {
        public static Type[] typeList = new Type[] { 
        typeof(Client) };

        public Client_Xpo_Types()
        {

        }
    }
}
