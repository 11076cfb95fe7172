/*
 * Maps one workorder row to a BOMObject. Every property setter routes through SetValue. Load sets
 * the backing fields directly and then calls MarkLoaded, while Insert and Update write the eight
 * Columns in the order Values returns them. The due date, estimate and colour are nullable. They
 * show a default and stay NULL until a value different from that default is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;

namespace BrariVan.Example.WorkOrders
{
    /// <summary>
    /// A row of the workorder table, edited in the work order window.
    /// </summary>
    public class WorkOrder : BOMObject
    {
        /// <summary>
        /// The SELECT, the INSERT and Values all use this order; the UPDATE lists the same columns
        /// in the same order.
        /// </summary>
        private const string Columns = "title, status, priority, duedate, assignedto, estimate, color, description";

        private string _title = "";
        private string _status = "Open";
        private int _priority = 1;
        /// <summary>
        /// A new work order starts with today, 0 and white as real, non-NULL values.
        /// </summary>
        private DateTime? _dueDate = DateTime.Today;
        private string _assignedTo;
        private decimal? _estimate = 0;
        private Color? _color = Color.White;
        private string _description;

        public string Title
        {
            get { return _title; }
            set { SetValue(ref _title, value); }
        }

        public string Status
        {
            get { return _status; }
            set { SetValue(ref _status, value); }
        }

        public int Priority
        {
            get { return _priority; }
            set { SetValue(ref _priority, value); }
        }

        /// <summary>No due date (NULL) shows as today and stays NULL until another date is set.</summary>
        public DateTime DueDate
        {
            get { return _dueDate ?? DateTime.Today; }
            // While NULL, setting today does nothing, e.g. a binding writing the shown date back;
            // setting another date stores it, and after that any date, including today, is stored.
            set { if (_dueDate != null || value != DateTime.Today) SetValue(ref _dueDate, value); }
        }

        /// <summary>A blank name is no one (NULL): Mono validates every bound box when a window closes, writing "" back.</summary>
        public string AssignedTo
        {
            get { return _assignedTo; }
            // e.g. "" and null both store null.
            set { SetValue(ref _assignedTo, string.IsNullOrEmpty(value) ? null : value); }
        }

        /// <summary>No estimate (NULL) shows as 0 and stays NULL until another value is set.</summary>
        public decimal Estimate
        {
            get { return _estimate ?? 0; }
            set { if (_estimate != null || value != 0) SetValue(ref _estimate, value); }
        }

        /// <summary>No colour (NULL) shows as white and stays NULL until another colour is set.</summary>
        public Color Color
        {
            get { return _color ?? Color.White; }
            // ToArgb compares only the colour value; Color's own equality also compares names, so
            // White and an equal FromArgb colour would differ.
            set { if (_color != null || value.ToArgb() != Color.White.ToArgb()) SetValue(ref _color, value); }
        }

        public string Description
        {
            get { return _description; }
            set { SetValue(ref _description, value); }
        }

        /// <summary>The id and title of every work order, by id.</summary>
        public static List<KeyValuePair<int, string>> List(DBSession session)
        {
            var list = new List<KeyValuePair<int, string>>();
            foreach (DataRow row in session.ExecuteQuery("SELECT workorderid, title FROM workorder ORDER BY workorderid").Rows)
            {
                list.Add(new KeyValuePair<int, string>(Convert.ToInt32(row[0]), (string)row[1]));
            }
            return list;
        }

        public static WorkOrder Load(DBSession session, int id)
        {
            // Columns is a constant, so only the id is passed as a parameter.
            DataRowCollection rows = session.ExecuteQuery("SELECT " + Columns + " FROM workorder WHERE workorderid = @p0", id).Rows;
            if (rows.Count == 0)
            {
                throw new ObjectNotFoundException(typeof(WorkOrder), id);
            }
            DataRow row = rows[0];
            // The fields are set directly, without the setters, so SetValue and the NULL rules do
            // not apply while loading.
            var workOrder = new WorkOrder
            {
                Id = id,
                _title = (string)row["title"],
                _status = (string)row["status"],
                _priority = Convert.ToInt32(row["priority"]),
                _dueDate = row["duedate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["duedate"]),
                _assignedTo = row["assignedto"] as string,
                _estimate = row["estimate"] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(row["estimate"]),
                _color = row["color"] == DBNull.Value ? (Color?)null : Color.FromArgb(Convert.ToInt32(row["color"])),
                _description = row["description"] as string
            };
            workOrder.MarkLoaded();
            return workOrder;
        }

        private object[] Values()
        {
            // The order matches Columns and @p0 to @p7; a null colour stays null.
            return new object[] { _title, _status, _priority, _dueDate, _assignedTo, _estimate, _color.HasValue ? (object)_color.Value.ToArgb() : null, _description };
        }

        protected override void Insert(DBSession session)
        {
            // The value ExecuteInsert returns becomes the object's Id.
            Id = session.ExecuteInsert("INSERT INTO workorder (" + Columns + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", Values());
        }

        protected override void Update(DBSession session)
        {
            // Id is appended after the eight values, so it binds to @p8.
            session.ExecuteNonQuery("UPDATE workorder SET title = @p0, status = @p1, priority = @p2, duedate = @p3, assignedto = @p4, " +
                "estimate = @p5, color = @p6, description = @p7 WHERE workorderid = @p8", Values().Concat(new object[] { Id }).ToArray());
        }
    }
}
