/* Stand-in for the plan's ODBC driver ("ArchiCAD Plan ODBC Driver v10.0.0" / "v11.0.0"), which
 * belongs to a CAD host that is not rebuilt. Debian's SQLite ODBC driver does the work on a plan
 * that is a SQLite file; this shim only adapts the connection string: it drops the spaces after
 * each ';', reads PLANFILE= as Database= and adds NoCreat=1, so a plan that is not there is refused.
 * Every other ODBC function comes from the SQLite driver this library is linked to. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sql.h>
#include <sqlext.h>

typedef SQLRETURN (*connect_fn)(SQLHDBC, SQLHWND, SQLCHAR *, SQLSMALLINT, SQLCHAR *, SQLSMALLINT,
                                SQLSMALLINT *, SQLUSMALLINT);

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC dbc, SQLHWND window, SQLCHAR *in, SQLSMALLINT inLength,
                                   SQLCHAR *out, SQLSMALLINT outMax, SQLSMALLINT *outLength,
                                   SQLUSMALLINT completion)
{
    connect_fn next = (connect_fn)dlsym(RTLD_NEXT, "SQLDriverConnect");
    size_t length = inLength == SQL_NTS ? strlen((char *)in) : (size_t)inLength;
    char *source = strndup((char *)in, length);
    char *target = calloc(length + 16, 1);
    char *rest = source, *part;
    while ((part = strsep(&rest, ";")) != NULL) {
        part += strspn(part, " ");
        if (*part == '\0')
            continue;
        if (strncasecmp(part, "PLANFILE=", 9) == 0) {
            strcat(target, "Database=");
            part += 9;
        }
        strcat(strcat(target, part), ";");
    }
    strcat(target, "NoCreat=1;");
    SQLRETURN result = next(dbc, window, (SQLCHAR *)target, SQL_NTS, out, outMax, outLength, completion);
    free(source);
    free(target);
    return result;
}
