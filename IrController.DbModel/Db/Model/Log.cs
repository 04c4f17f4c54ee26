/*
 * Entity for one stored text log message and its creation time; the Id key identifies each entry.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace IrController.DbModel.Db.Model
{
    public class Log
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }
        public string Text { get; set; }
        public DateTime CreatedDateTime { get; set; }
    }
}
