/*
 * Stand-in for tsidclnt.dll, the SolraDex ID client library, and for the sign-in service behind it.
 * It is not the real library: it exports only the entry points that src/tsidclnt.cs binds and the
 * project calls, and the "service" is the current folder:
 *   accounts.txt (stage-accounts.txt while USE_STAGE is 1): Email;Password;UserCode;Name;Surname;Token
 *   offline.txt: the local copy of each online sign-in, the same fields and a SessionToken
 * Built by stubs/tsidclnt.targets into libtsidclnt.dll.so beside the program that loads it.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define TSID_OK 0
#define TSID_COULDNT_CONNECT 7
#define TSID_BAD_FUNCTION_ARGUMENT 43
#define TSID_UNKNOWN_OPTION 48
#define TSID_LOGIN_FAILED 201
#define TSID_REQUIRED_DATA 520
#define TSID_EMPTY_APPCODE 915

enum { PROXY = 1, PROXY_USERPWD, PROXY_TYPE, PROXY_AUTH, USE_STAGE };
enum { F_EMAIL, F_PASSWORD, F_USERCODE, F_NAME, F_SURNAME, F_TOKEN, F_SESSIONTOKEN, F_COUNT };

#define OFFLINE_FILE "offline.txt"
#define LINE_MAX_LEN 2048

/* Process-wide settings, as in the real library. */
static int use_stage = 0;
static int proxy_type = 0;
static unsigned int proxy_auth = 0;
static char proxy[LINE_MAX_LEN];
static char proxy_userpwd[LINE_MAX_LEN];

typedef struct
{
	char line[LINE_MAX_LEN];
	char *field[F_COUNT];
} record;

static const char *accounts_file(void)
{
	return use_stage ? "stage-accounts.txt" : "accounts.txt";
}

static int is_empty(const char *s)
{
	return s == NULL || *s == '\0';
}

/* Splits a line on ';', keeping empty fields; missing fields are empty. */
static void split(record *r)
{
	char *p = r->line;
	int i;

	r->line[strcspn(r->line, "\r\n")] = '\0';
	for (i = 0; i < F_COUNT; i++)
	{
		r->field[i] = p;
		if (*p == '\0')
			continue;
		p = strchr(p, ';');
		if (p == NULL)
			p = r->line + strlen(r->line);
		else
			*p++ = '\0';
	}
}

/* Finds the line of file with that email and password. Returns 1 when found. */
static int find(const char *file, const char *email, const char *password, record *r)
{
	FILE *f = fopen(file, "r");
	int found = 0;

	if (f == NULL)
		return 0;
	while (!found && fgets(r->line, sizeof r->line, f) != NULL)
	{
		split(r);
		found = strcmp(r->field[F_EMAIL], email ? email : "") == 0
			&& strcmp(r->field[F_PASSWORD], password ? password : "") == 0;
	}
	fclose(f);
	return found;
}

/* Writes the account into offline.txt with a fresh session token, replacing that email's older line. */
static int store_offline(record *account)
{
	static unsigned int counter = 0;
	char session[64];
	char rest[64 * 1024] = "";
	size_t used = 0;
	record old;
	FILE *f = fopen(OFFLINE_FILE, "r");
	int i;

	if (f != NULL)
	{
		while (fgets(old.line, sizeof old.line, f) != NULL)
		{
			char copy[LINE_MAX_LEN];
			strcpy(copy, old.line);
			split(&old);
			if (strcmp(old.field[F_EMAIL], account->field[F_EMAIL]) == 0 || *old.field[F_EMAIL] == '\0')
				continue;
			copy[strcspn(copy, "\r\n")] = '\0';
			used += snprintf(rest + used, sizeof rest - used, "%s\n", copy);
			if (used >= sizeof rest)
				used = sizeof rest - 1;
		}
		fclose(f);
	}

	if (counter == 0)
		srand((unsigned int)time(NULL));
	snprintf(session, sizeof session, "%08lx%04x%08x", (unsigned long)time(NULL), ++counter, (unsigned int)rand());

	f = fopen(OFFLINE_FILE, "w");
	if (f == NULL)
		return TSID_COULDNT_CONNECT;
	fputs(rest, f);
	for (i = F_EMAIL; i <= F_TOKEN; i++)
		fprintf(f, "%s;", account->field[i]);
	fprintf(f, "%s\n", session);
	fclose(f);
	return TSID_OK;
}

int tsidSetConfig(int flag, int value)
{
	switch (flag)
	{
	case USE_STAGE:
		if (value != 0 && value != 1)
			return TSID_BAD_FUNCTION_ARGUMENT;
		use_stage = value;
		return TSID_OK;
	case PROXY_TYPE:
		if (value < 0 || value == 3 || value > 7)
			return TSID_BAD_FUNCTION_ARGUMENT;
		proxy_type = value;
		return TSID_OK;
	case PROXY_AUTH:
		proxy_auth = (unsigned int)value;
		return TSID_OK;
	default:
		return TSID_UNKNOWN_OPTION;
	}
}

int tsidSetConfigA(int flag, const char *value)
{
	char *target;

	switch (flag)
	{
	case PROXY:
		target = proxy;
		break;
	case PROXY_USERPWD:
		target = proxy_userpwd;
		break;
	default:
		return TSID_UNKNOWN_OPTION;
	}
	snprintf(target, LINE_MAX_LEN, "%s", value ? value : "");
	return TSID_OK;
}

int tsidCheckService(void)
{
	FILE *f = fopen(accounts_file(), "r");

	if (f == NULL)
		return TSID_COULDNT_CONNECT;
	fclose(f);
	return TSID_OK;
}

int tsidOnlineAuthA(const char *appCode, const char *appAESKey, const char *appAESIV, const char *email, const char *password)
{
	record account;

	(void)appAESKey;
	(void)appAESIV;
	if (is_empty(appCode))
		return TSID_EMPTY_APPCODE;
	if (tsidCheckService() != TSID_OK)
		return TSID_COULDNT_CONNECT;
	if (!find(accounts_file(), email, password, &account))
		return TSID_LOGIN_FAILED;
	return store_offline(&account);
}

int tsidOfflineAuthA(const char *appCode, const char *email, const char *password)
{
	record account;

	if (is_empty(appCode))
		return TSID_EMPTY_APPCODE;
	return find(OFFLINE_FILE, email, password, &account) ? TSID_OK : TSID_LOGIN_FAILED;
}

int tsidGetUserDataA(const char *appCode, const char *email, const char *password, const char *param, char *buffer, unsigned int length)
{
	static const char *names[F_COUNT] = { "Email", NULL, "UserCode", "Name", "Surname", "Token", "SessionToken" };
	record account;
	int i;

	(void)appCode;
	if (!find(OFFLINE_FILE, email, password, &account))
		return TSID_LOGIN_FAILED;
	for (i = 0; i < F_COUNT; i++)
	{
		if (names[i] == NULL || param == NULL || strcmp(names[i], param) != 0)
			continue;
		if ((i == F_NAME || i == F_SURNAME) && *account.field[i] == '\0')
			return TSID_REQUIRED_DATA;
		if (length > 0)
			snprintf(buffer, length, "%s", account.field[i]);
		return TSID_OK;
	}
	return TSID_BAD_FUNCTION_ARGUMENT;
}

int tsidGetErrorMessage(int result, char *buffer, unsigned int length)
{
	const char *text;

	switch (result)
	{
	case TSID_OK: text = "Operazione completata"; break;
	case TSID_COULDNT_CONNECT: text = "Impossibile connettersi al servizio SolraDex ID"; break;
	case TSID_BAD_FUNCTION_ARGUMENT: text = "Argomento non valido"; break;
	case TSID_UNKNOWN_OPTION: text = "Opzione sconosciuta"; break;
	case TSID_LOGIN_FAILED: text = "Autenticazione fallita"; break;
	case TSID_REQUIRED_DATA: text = "Dati obbligatori mancanti"; break;
	case TSID_EMPTY_APPCODE: text = "Codice applicazione vuoto"; break;
	default: text = "Errore del servizio SolraDex ID"; break;
	}
	if (length > 0)
		snprintf(buffer, length, "%s", text);
	return TSID_OK;
}
