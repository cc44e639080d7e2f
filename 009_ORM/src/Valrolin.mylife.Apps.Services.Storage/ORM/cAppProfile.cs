/*
 * Maps rows of the APP_PROFILE table, keyed by a Guid Id. The Column attributes use the public
 * name constants, so SQL text built from those constants names the same columns as the mapping.
 */
using System;
using SQLite;

namespace Valrolin.mylife.Apps.Services.Storage.ORM
{
    [Table(TABLE_NAME)]
    public class cAppProfile
    {
        public const string TABLE_NAME = "APP_PROFILE";

        public const string COLUMN_Name = "Name";

        public const string COLUMN_ImagePath = "ImagePath";

        public  const string COLUMN_Id="Id";

        [PrimaryKey,Column(COLUMN_Id)]
        public Guid Id { get; set; }

        [Column(COLUMN_Name)]
        public string Name { get; set; }

        [Column(COLUMN_ImagePath)] 
        public string ImagePath { get; set; }

       
    }
}
