/*
 * Defines a Java-style enum of user data fields: each static instance pairs a lowercase name with
 * an ordinal from 0 to 12 and hands both to the JavaEnum base. valueOf maps a name string back to
 * its shared instance by exact match, and logs and returns null for any other input instead of
 * throwing.
 */
using System;
using UnityEngine;

namespace com.selmeren.client.nio.cmd.support
{
    public class CSetUserDataField : com.selmeren.util.support.JavaEnum
    {
        /// <summary>
        /// Passes the name and ordinal straight to the base; the static fields below give ordinals
        /// 0 through 12 in declaration order.
        /// </summary>
        public CSetUserDataField(String str, int i) : base(str, i)
        {
        }
        public static CSetUserDataField firstname = new CSetUserDataField("firstname", 0);
        public static CSetUserDataField lastname = new CSetUserDataField("lastname", 1);
        public static CSetUserDataField gender = new CSetUserDataField("gender", 2);
        public static CSetUserDataField street = new CSetUserDataField("street", 3);
        public static CSetUserDataField streetnr = new CSetUserDataField("streetnr", 4);
        public static CSetUserDataField zipcode = new CSetUserDataField("zipcode", 5);
        public static CSetUserDataField city = new CSetUserDataField("city", 6);
        public static CSetUserDataField country = new CSetUserDataField("country", 7);
        public static CSetUserDataField language = new CSetUserDataField("language", 8);
        public static CSetUserDataField birthday = new CSetUserDataField("birthday", 9);
        public static CSetUserDataField email = new CSetUserDataField("email", 10);
        public static CSetUserDataField password = new CSetUserDataField("password", 11);
        public static CSetUserDataField newsletter = new CSetUserDataField("newsletter", 12);
        /// <summary>
        /// Each case returns the existing static object, so callers can compare results by
        /// reference; matching is case-sensitive, so "Email" misses every case.
        /// </summary>
        public static CSetUserDataField valueOf(String name)
        {
            switch (name)
            {
                case "firstname":
                    {
                        return firstname;
                    }

                case "lastname":
                    {
                        return lastname;
                    }

                case "gender":
                    {
                        return gender;
                    }

                case "street":
                    {
                        return street;
                    }

                case "streetnr":
                    {
                        return streetnr;
                    }

                case "zipcode":
                    {
                        return zipcode;
                    }

                case "city":
                    {
                        return city;
                    }

                case "country":
                    {
                        return country;
                    }

                case "language":
                    {
                        return language;
                    }

                case "birthday":
                    {
                        return birthday;
                    }

                case "email":
                    {
                        return email;
                    }

                case "password":
                    {
                        return password;
                    }

                case "newsletter":
                    {
                        return newsletter;
                    }
            }
            // Only logs through Unity's Debug.Log in place of throwing; a null name also ends up
            // here, because a switch on a null string matches none of these cases.
            Debug.Log("IllegalArgumentException(No enum const '" + name + "')");
            // Callers must check the result for null: valueOf("phone") gives null, not an
            // exception.
            return null;
        }
    }
}
