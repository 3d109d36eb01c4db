/*
 * Forwards attendance queries, checks and deletes to a LanvaTro.Belrator_UserKaoQin data object
 * created with each instance, returning its table, string or bool unchanged; no argument is
 * checked or altered on the way.
 */
using System.Data;

namespace IxmeRio
{
    public class Belrator_UserKaoQin
    {
        private readonly LanvaTro.Belrator_UserKaoQin dal = new LanvaTro.Belrator_UserKaoQin();


        public Belrator_UserKaoQin()
        { }



        public DataTable GETdAY(string TYPE, string month)
        {
            return dal.GETdAY(TYPE, month);
        }

        public string GetZHOUQI()
        {
            return dal.GetZHOUQI();
        }

        //前周周数1，本周周数2
        public bool ifweeks(string weeks)
        {
            return dal.ifweeks(weeks);
        }

        public bool delete(string date, string type)
        {
            return dal.delete(date, type);
        }

        public bool ifdate(string weeks)
        {
            return dal.ifdate(weeks);
        }

        public bool ifdatejiaban(string weeks)
        {
            return dal.ifdatejiaban(weeks);
        }

    }
}
